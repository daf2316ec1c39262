namespace SOLDELIN.Entities
{
#region Using Directives

using System.Text;
using FENLANIX.Component.Base.Entities;
using Encryption;

#endregion

/// <summary>
/// The fenlanix base entity.
/// </summary>
public abstract class DorviRixBaseEntity : FenlanixBaseEntity
{
#region Methods

    /// <summary>
    /// Returns a string built from the property values of the object, hashed at the root.
    /// </summary>
    /// <returns>
    /// The property values, or their MD5 hash when root is true.
    /// </returns>
    /// <param name="parent">Object parent.</param>
    /// <param name="root">Is the parent root.</param>
    internal string DescribeProperties(object parent = null, bool root = true)
    {
        parent = parent ?? this;
        var builder = new StringBuilder();
        // Property order comes from reflection and is not guaranteed, so the hash is only
        // comparable within one runtime.
        var properties = parent.GetType().GetProperties();
        for (var i = 0; i < properties.Length; i++)
        {
            var property = properties[i];
            var value = property.GetValue(parent, null);
            if (value == null)
            {
                // Null properties add nothing, so a null and an empty string give the same text.
                continue;
            }

            if (value.GetType().IsSubclassOf(typeof(DorviRixBaseEntity)))
            {
                // Nested entities are expanded without hashing; an object graph with a cycle
                // recurses without end.
                builder.Append(this.DescribeProperties(value, false));
            }
            else
            {
                // Values are joined with no separator, so "1","23" and "12","3" give the same
                // text.
                builder.Append(property.GetValue(parent, null));
            }
        }

        var result = builder.ToString();
        if (!root)
        {
            return result;
        }

        // Only the outermost call hashes the joined text.
        return StringEncryptor.ComputeMd5Hash(result);
    }
#endregion
}
}
