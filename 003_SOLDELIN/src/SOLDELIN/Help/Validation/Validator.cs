/*
 * Gathers validation messages for an object by reflection: it runs the validation-rule attributes
 * found on the object's public and non-public instance properties and methods, and each rule
 * appends its messages to one shared list. For properties of class or interface type that carry a
 * rule, the property's value is validated recursively, so nested objects add their messages too. A
 * null object gives an empty list, or one message when nulls are not allowed and a code is given.
 */
using SOLDELIN.Help.Message;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using App.Validation;
using SOLDELIN.Help.Message.Enum;
using SOLDELIN.Help.Support;
using SOLDELIN.Help.Validation.Attributes;
using SOLDELIN.Help.Validation.Enums;
using RotaryHeatExchange.Messages;

namespace SOLDELIN.Help.Validation
{
    /// <summary>
    /// Generická validační třída
    /// </summary>
    public class Validator
    {
        /// <summary>
        /// Metoda pro validaci objektu
        /// </summary>
        /// <param name="obj">objekt, u kterého má proběhnout validace</param>
        /// <returns>errors</returns>
        public static IEnumerable<DorviRixOperationMessage> Validate(object obj)
        {
            // Code NONE means a null object yields an empty list rather than a message.
            return Validate(obj, false, DorviRixMessageCode.NONE);
        }

        /// <summary>
        /// Metoda pro validaci objektu
        /// </summary>
        /// <param name="obj">objekt, u kterého má proběhnout validace</param>
        /// <param name="allowNullObject">true pokud chci povolit NULL objekt</param>
        /// <param name="code">validační kód, který je chybně zadán, pouze v případě, že object je null</param>
        /// <returns>errors</returns>
        public static IEnumerable<DorviRixOperationMessage> Validate(object obj, bool allowNullObject, DorviRixMessageCode code)
        {
            List<DorviRixOperationMessage> errors = new List<DorviRixOperationMessage>();

            if (obj == null && !allowNullObject)
            {
                // With code NONE a disallowed null still returns an empty list, the same as an
                // allowed null.
                if (!code.Equals(DorviRixMessageCode.NONE))
                {
                    errors.Add(OperationMessages.FindMessage(code));
                }

                return errors;
            }

            if (obj == null)
            {
                return errors;
            }

            Type type = obj.GetType();
            PropertyInfo[] properties = type.GetProperties(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            MethodInfo[] methods = type.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);

            #region Validate for Properties
            foreach (var property in properties)
            {
                // Rules, inherited ones included, run sorted by Multiple and then by Priority.
                foreach (var validationAttribute in property.GetCustomAttributes(typeof(IValidationRule), true).Cast<IValidationRule>().OrderBy(el => el.Multiple).ThenBy(el=>el.Priority))
                {
                    validationAttribute.Validate(obj, property, ref errors);

                    // This sits inside the rule loop, so it repeats once per rule, and a property
                    // without rules is never descended into; a null value adds nothing.
                    if (property.PropertyType.IsClass || property.PropertyType.IsInterface)
                    {
                        errors.AddRange(Validate(property.GetValue(obj, null)));
                    }
                }
            } 
            #endregion

            #region Validate for Methods
            foreach (var method in methods)
            {
                foreach (var validationAttribute in method.GetCustomAttributes(typeof(IValidationRule), true).Cast<IValidationRule>().OrderBy(el => el.Multiple).ThenBy(el=>el.Priority))
                {
                    // MethodValidatorAttribute, for example, invokes a parameterless method
                    // returning a message array and adds any messages it returns.
                    validationAttribute.Validate(obj, method, ref errors);
                }
            } 
            #endregion

            return errors;
        }
    }
}
