/*
 * Turns raw byte-encoded attribute change records into LdapAttributeChange objects, using the LDAP
 * schema to decide whether each value stays binary or is decoded as UTF-8 text. Each record holds
 * an attribute name, a ':' separator, a one-character change indicator, one further byte, and then
 * the value bytes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Elmerio.Product.IdentityBroker
{
    public class AttributeChangeAdapter
    {
        private readonly LdapSchema _Schema;
        private const char Separator           = ':';
        private static readonly Dictionary<char, LdapAttributeChangeType> ChangeTypeIndicators =  new Dictionary<char, LdapAttributeChangeType>{
            {'+', LdapAttributeChangeType.Add}, 
            {'-', LdapAttributeChangeType.Delete}, 
            {'=', LdapAttributeChangeType.Replace}};

        public AttributeChangeAdapter(LdapSchema schema)
        {
            _Schema = schema;
        }

        public IEnumerable<LdapAttributeChange> Transform(IEnumerable<byte[]> attributeChanges)
        {
            // Select is lazy, so each record is parsed only when the result is enumerated, and
            // parse errors surface at that point rather than here.
            return attributeChanges.Select(change =>
                {
                    List<byte> changeType  = change.ToList();
                    int separatorIndex     = changeType.IndexOf((byte) Separator);
                    string attributeName   = Encoding.UTF8.GetString(changeType.Take(separatorIndex).ToArray());
                    List<byte> valueChange = changeType.Skip(separatorIndex + 1)
                                                .ToList();
                    char changeIndicator = (char) valueChange[0];
                    // Skip(2) drops the indicator and the byte after it. Example: "cn:+ Ann" gives
                    // name "cn", indicator '+', value "Ann".
                    byte[] value         = valueChange.Skip(2)
                                              .ToArray();

                    LdapAttributeChangeType modType = ChangeTypeIndicators[changeIndicator];
                    // Attributes whose schema syntax is the JPEG OID keep their raw bytes; every
                    // other syntax is decoded to a UTF-8 string.
                    LdapAttribute attribute         = _Schema.Attributes[attributeName].Syntax == AttributeResources.AttributeTypeJpegSyntaxOID
                                                          ? new LdapAttribute(attributeName, new[] { value })
                                                          : new LdapAttribute(attributeName, new[] { Encoding.UTF8.GetString(value) });
                    return new LdapAttributeChange(modType, attribute);
                });
        }
    }
}
