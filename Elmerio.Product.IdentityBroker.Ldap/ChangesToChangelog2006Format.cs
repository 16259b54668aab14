/*
 * Turns one change-log item into LDAP octet strings in two layouts, which share the parsing in
 * ChangesToChangelogFormatBase. The 2006 layout emits one octet string per parsed change. The 2003
 * layout sorts parsed changes into delete and add lists through a separator-keyed table, then
 * joins every delete block and then every add block into a single octet string. Both put an
 * objectClass addition from the adapter first when the item's change type is Add.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ZenmeDor;

namespace Elmerio.Product.IdentityBroker
{
    public class ChangesToChangelog2006Format : ChangesToChangelogFormatBase
    {
        public ChangesToChangelog2006Format(IAdapter adapter)
			: base(adapter)
        {
        }

        public override IEnumerable<Asn1OctetString> Transform(IChangeLogItem sourceValue)
        {
            // This runs lazily: nothing is parsed, and no FormatException is raised, until the
            // caller enumerates the result.
            if (sourceValue.ChangeType.Equals(ChangeLogChangeType.Add))
                yield return
                    String.Format("{0}:+ {1}", "objectClass", Adapter.ObjectClass);

            foreach (var changeInfo in ConvertFromChangelogItem(sourceValue))
            {
                // The name and separator are kept verbatim, for example "cn:+ " followed by the
                // value bytes, so the separator still tells add, replace and delete apart.
                var fieldNameBytes = new Asn1OctetString(string.Concat(changeInfo.FieldName, changeInfo.Seperator)).GetOctets();
                // Values of Binary schema fields are base64-decoded to raw bytes, and other values
                // are encoded as octet-string text.
                var valueBytes = ValueToByteArray(changeInfo.Value, changeInfo.FieldDefinition);
                var concatenated = fieldNameBytes.Concat(valueBytes).ToArray();
                yield return new Asn1OctetString(concatenated);
            }
        }
    }

    public class ChangesToChangelog2003Format : ChangesToChangelogFormatBase
    {
        public ChangesToChangelog2003Format(IAdapter adapter)
			: base(adapter)
        {
        }

        /// <summary>
        /// Builds a single LDIF-style block. All deletes come first, then all adds, and each
        /// modification ends with a "-" line; every line ends in a 0x0A byte.
        /// </summary>
        public override IEnumerable<Asn1OctetString> Transform(IChangeLogItem sourceValue)
        {
            var ldifLines = new List<byte[]>();
            var adds = new List<IChangeFormatConvertionInformation>();
            var dels = new List<IChangeFormatConvertionInformation>();
            // Each separator maps to the lists an item joins. ":= " puts it in both, so a replace
            // becomes a delete block followed later by an add block.
            var actionDict = ConstructActionDict(adds, dels);

            // This runs before the parsed changes are added, so the objectClass entry is the first
            // add block.
            AddNonSchemaAttributes(adds, sourceValue);

            ConvertFromChangelogItem(sourceValue).Visit(item => actionDict[item.Seperator].Visit(list => list.Add(item)));
            dels.Visit(del => ldifLines.AddRange(FormatDeleteItem(del)));
            adds.Visit(add => ldifLines.AddRange(FormatAddItem(add)));

            var returnBytes = new List<byte>();
            ldifLines.Visit(line =>
                                {
                                    returnBytes.AddRange(line);
                                    returnBytes.Add(0x0A);
                                });

            // Unlike the 2006 layout, this runs eagerly and returns exactly one octet string,
            // which is empty when there are no changes.
            return new[] { new Asn1OctetString(returnBytes.ToArray()) };
        }

        private void AddNonSchemaAttributes(IList<IChangeFormatConvertionInformation> splitAdd, IChangeLogItem sourceValue)
        {
            if (sourceValue.ChangeType.Equals(ChangeLogChangeType.Add))
            {
                splitAdd.Add(new ChangeFormatAddtionalInformation("objectClass", ":+ ", Adapter.ObjectClass));
            }
		}

        private IEnumerable<byte[]> FormatDeleteItem(IChangeFormatConvertionInformation delete)
        {
            yield return ValueToByteArray(string.Format("delete: {0}", delete.FieldName));

            if (!string.IsNullOrEmpty(delete.OldValue)) 
                yield return ValueToByteArray(string.Format("{0}: {1}", delete.FieldName, delete.OldValue)).ToArray();

            // Only ":- " carries a value to delete, so a bare ":-" yields just the delete line and
            // the "-" line. For example, "cn:= Bob" produces only "delete: cn" and "-" here.
            if (delete.Seperator.Equals(":- ") && !string.IsNullOrEmpty(delete.Value))
                yield return ValueToByteArray(string.Format("{0}: {1}", delete.FieldName, delete.Value)).ToArray();
            yield return ValueToByteArray("-");
		}

        private IEnumerable<byte[]> FormatAddItem(IChangeFormatConvertionInformation add)
        {
            yield return ValueToByteArray(string.Format("add: {0}", add.FieldName));
            yield return ValueToByteArray(string.Format("{0}: {1}", add.FieldName, add.Value)).ToArray();
            yield return ValueToByteArray("-");
		}

        private IDictionary<string, IEnumerable<IList<IChangeFormatConvertionInformation>>> ConstructActionDict(IList<IChangeFormatConvertionInformation> adds,
                                                                                                                              IList<IChangeFormatConvertionInformation> dels)
        {
            return new Dictionary<string, IEnumerable<IList<IChangeFormatConvertionInformation>>>
                       {
                           {":+ ", new[] {adds}},
                           {":= ", new[] {adds, dels}},
                           {":- ", new[] {dels}},
                           {":-", new[] {dels}},
                       };
        }
    }
}
