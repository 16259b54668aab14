using System.Collections.Generic;
using System.Linq;

namespace Elmerio.Product.IdentityBroker.Adapters
{
    /// <summary>
    /// Writes the changes between two versions of an entity in the change log's text form.
    /// </summary>
    public static class ChangeText
    {
        /// <summary>"field:+ value" for added values, "field:= new:= old" for replaced single values, "field:- value" for removed ones, joined by ";".</summary>
        public static string Describe(IEntitySchema schema, IAdapterEntity before, IAdapterEntity after)
        {
            var parts = new List<string>();
            foreach (var field in schema)
            {
                var name = field.Key.ValueName;
                var oldValues = before == null ? new List<string>() : MultiValueValuesAdapter.ToStrings(before.GetValueEntry(name)).ToList();
                var newValues = MultiValueValuesAdapter.ToStrings(after.GetValueEntry(name)).ToList();
                if (!field.Value.MultiValued && oldValues.Count == 1 && newValues.Count == 1)
                {
                    if (oldValues[0] != newValues[0]) parts.Add(name + ":= " + Escape(newValues[0]) + ":= " + Escape(oldValues[0]));
                    continue;
                }
                parts.AddRange(newValues.Except(oldValues).Select(value => name + ":+ " + Escape(value)));
                parts.AddRange(oldValues.Except(newValues).Select(value => name + ":- " + Escape(value)));
            }
            return string.Join(";", parts);
        }

        private static string Escape(string value)
        {
            return (value ?? string.Empty).Replace(";", "\\;");
        }
    }
}
