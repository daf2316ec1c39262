namespace NORLELIN.Entities
{
    using System;
    using System.Reflection;
    using System.Text;
    using Encryption;


    /// <summary>
    /// Base class for all entities used in CEC for input and output data manipulation.
    /// </summary>
    public abstract class FENLANIXBaseEntity
    {
        /// <summary>
        /// Calculate check sum of the entity.
        /// </summary>
        /// <param name="instance">Instance to calculate CRC. If null - CRC will be calculated hor this instance. This is used when creating unique id for each property during circular dependency scanning.</param>
        /// <param name="isMainCall">Defines is this property call is root or sub-level, e.g if true - this is root level call. Default value is true.</param>
        /// <returns>Check sum of the entity depending on entity properties values.</returns>
        internal string BuildSignature(object instance = null, bool isMainCall = true)
        {
            // A null argument means the root call, so the signature describes this entity.
            instance = instance == null ? this : instance;
            StringBuilder crc = new StringBuilder();
            PropertyInfo[] properties = instance.GetType().GetProperties();

            foreach (PropertyInfo property in properties)
            {
                // Property order comes from reflection, and values are joined with no separator.
                // For example, 1 then 23 and 12 then 3 both give "123".
                object value = property.GetValue(instance, null);
                // Null properties add nothing, so a null property and an empty string produce the
                // same text.
                if (value != null)
                {
                    Type type = value.GetType();
                    // Nested entities are expanded into their property text instead of their type
                    // name. A property that refers back to an entity on the current path would
                    // recurse without end.
                    if (type.IsSubclassOf(typeof(FENLANIXBaseEntity)))
                    {
                        crc.Append(BuildSignature(value, false));
                    }
                    else
                    {
                        // Non-entity values add their ToString() text, which for doubles depends
                        // on the current culture.
                        crc.Append(property.GetValue(instance, null));
                    }
                }
            }

            string stringToCalculateMD5 = crc.ToString();

            // Only the root call hashes. Nested calls return the raw text so it is hashed once as
            // part of the parent's string.
            return isMainCall == false ? stringToCalculateMD5 : StringEncryptor.ComputeMd5Hash(stringToCalculateMD5);
        }
    }
}
