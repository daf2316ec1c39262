using System;
using System.Runtime.InteropServices;
using NORLELIN.Abstracts;
using NORLELIN.Abstracts.Entities;

namespace NORLELIN.Entities
{
    /// <summary>
    /// Class that contains the project information.
    /// </summary>
    [ComVisible(true)]
    [Guid("94678A56-35DD-4418-AF39-C7BE24595B27")]
    [ClassInterface(ClassInterfaceType.None)]
    [Serializable]
    public sealed class NordeVexProjectInfo : FENLANIXBaseEntity, ICounterflowProjectInfo
    {
        #region Properties

        /// <summary>
        /// Name of the project.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Customer name.
        /// </summary>
        public string Customer { get; set; }

        #endregion
    }
}
