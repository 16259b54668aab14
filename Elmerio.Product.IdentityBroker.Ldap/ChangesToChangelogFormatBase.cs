/*
 * Base for the change-log formatters: it holds the required adapter and parses an item's Changes
 * text into field, separator and value records. ConvertFromChangelogItem splits the text on ";",
 * picks each change's separator and looks the field up in the adapter's schema. It yields one
 * record per known field. ValueToByteArray then turns those values into bytes for the subclasses'
 * Transform.
 */
using System.Collections.Generic;
using System.Linq;
using ZenmeDor;

namespace Elmerio.Product.IdentityBroker
{
    public abstract class ChangesToChangelogFormatBase : IValueAdapter<IEnumerable<Asn1OctetString>, IChangeLogItem>
    {
        protected readonly IAdapter Adapter;

        protected ChangesToChangelogFormatBase(IAdapter adapter)
        {
            if (adapter == null)
                throw new System.ArgumentNullException("adapter");

            Adapter = adapter;
        }

        protected IEnumerable<IChangeFormatConvertionInformation> ConvertFromChangelogItem(IChangeLogItem sourceValue)
        {
            var schema = Adapter.Schema;
            
            foreach (var change in sourceValue.Changes.SplitOnNotEscaped(";"))
            {
                string seperator;

                // ":- " is tested before ":-" because the shorter form also matches every ":- "
                // change. A change with none of the four separators stops the whole enumeration
                // with FormatException.
                if (change.ContainsNotEscaped(":+ "))
                    seperator = ":+ ";
                else if (change.ContainsNotEscaped(":= "))
                    seperator = ":= ";
                else if (change.ContainsNotEscaped(":- "))
                    seperator = ":- ";
                else if (change.ContainsNotEscaped(":-"))
                    seperator = ":-";
                else
                    throw new System.FormatException("Invalid change log format.");

                var splitChange = change.SplitOnNotEscaped(seperator).ToArray();
                
                IEntitySchemaFieldDefinition field;
                // Fields that are missing from the schema are dropped without an error.
                if (schema.TryGetValue(splitChange.ElementAt(0), out field))
                {
                    // Only a ":= " change that splits into three parts, such as "cn:= new:= old",
                    // keeps its third part, which becomes OldValue.
                    var childAdapterAttributeName = (!seperator.Equals(":= ") || splitChange.Length != 3) ? string.Empty : splitChange.ElementAt(2);

                    yield return new ChangeFormatConvertionInformation(field, seperator, splitChange.ElementAt(1), childAdapterAttributeName);
                }
            }
        }

        public abstract IEnumerable<Asn1OctetString> Transform(IChangeLogItem sourceValue);

        protected byte[] ValueToByteArray(string value, IEntitySchemaFieldDefinition field = null)
        {
            return field != null && field.ValueType == EntityValueTypes.Binary
                       ? System.Convert.FromBase64String(value)
                       : new Asn1OctetString(value).GetOctets();
        }
    }
}
