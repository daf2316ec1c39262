/*
 * Wraps an array of damper shaft records so callers can read it back and ask whether any shaft
 * sits at the MB position.
 */
using NORLELIN.Abstracts.Entities;
using NORLELIN.Entities.Attributes;
using NORLELIN.Enums;
using FENLANIX.Component.PhysicalQuantities.Entities;
using System;
using System.Linq;

namespace Counterflow.Dampers
{
    internal class DamperCollection : ICounterflowModelDimensionsConfiguration
    {
        private readonly DamperShafts.DamperShaftRecord[] dampers;

        internal DamperCollection(DamperShafts.DamperShaftRecord[] dampers)
        {
            this.dampers = dampers;
        }

        internal DamperShafts.DamperShaftRecord[] GetDampers()
        {
            return dampers;
        }

        /// <summary>
        /// True when at least one shaft reports MB; an empty array gives false, and a null array
        /// makes Count throw.
        /// </summary>
        public bool IsMotorBracket => !this.GetDampers().Count(el => el.GetShaftPosition() == DamperShaftPosition.MB).Equals(0);
    }
}
