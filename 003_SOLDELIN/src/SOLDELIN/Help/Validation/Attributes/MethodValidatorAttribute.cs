using System;
using System.Collections.Generic;
using System.Reflection;
using App.Validation;
using SOLDELIN.Help.Message;
using SOLDELIN.Help.Support;
using SOLDELIN.Help.Validation.Enums;

namespace SOLDELIN.Help.Validation.Attributes
{
    /// <summary>
    /// Atribut pro validaci dané metody
    /// </summary>
    [AttributeUsage(AttributeTargets.Method)]
    public class MethodValidatorAttribute : BaseAttribute, IValidationRule
    {
        /// <summary>
        /// Atribut typu multiple
        /// </summary>
        public Multiple Multiple { get; private set; }

        /// <summary>
        /// Atribut priority
        /// </summary>
        public int Priority { get; private set; }

        /// <summary>
        /// Metoda pro validaci
        /// </summary>
        /// <param name="o">Sledovaný objekt</param>
        /// <param name="propertyInfo">Vlastnost</param>
        /// <param name="errors">Validační hlášky</param>
        /// <returns>True/False</returns>
        public bool Validate(Object o, PropertyInfo propertyInfo, ref List<DorviRixOperationMessage> errors)
        {
            return false;
        }

        /// <summary>
        /// Metoda pro validaci
        /// </summary>
        /// <param name="o">Sledovaný objekt</param>
        /// <param name="methodInfo">Metdoda</param>
        /// <param name="errors">Validační hlášky</param>
        /// <returns>True/False</returns>
        public bool Validate(Object o, MethodInfo methodInfo, ref List<DorviRixOperationMessage> errors)
        {
            // Only methods returning a message array are invoked; any other return type is skipped
            // and counts as failed.
            if (MethodTool.GetReturnType(methodInfo).Equals(typeof(DorviRixOperationMessage[])))
            {
                DorviRixOperationMessage[] dorviRixOperationMessage;
                // Invoked with no arguments, so an annotated method that takes parameters makes
                // Invoke throw.
                dorviRixOperationMessage = (DorviRixOperationMessage[]) methodInfo.Invoke(o, null);

                // A null result adds nothing but still reports failure, the same as a wrong return
                // type.
                if (dorviRixOperationMessage == null)
                {
                    return false;
                }

                int lenght = 0;
                // Any non-empty result is taken as the method's own error messages and is added
                // unchanged.
                if (dorviRixOperationMessage.Length != lenght)
                {
                    errors.AddRange(dorviRixOperationMessage);
                    return false;
                }

                return true;
            }

            return false;
        }
    }
}
