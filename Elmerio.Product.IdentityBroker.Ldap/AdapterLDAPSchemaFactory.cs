/*
 * Builds one LDAP schema from a set of operational adapters. Every field of each adapter becomes
 * an attribute type, and each adapter becomes a structural object class, derived from top, that
 * lists those attributes as required or optional. TypeSyntaxMapper turns each field's value type
 * into an LDAP syntax and equality, ordering and partial matching rules. OIDs are formed by
 * appending the configured Guid Id, written as one unsigned decimal number, to a fixed arc.
 */
using System;
using System.Collections.Generic;
using System.Numerics;
using ZenmeDor;
using Elmerio.Product.IdentityBroker.MatchingRuleMappers;
using Elmerio.Product.IdentityBroker.Rfc4517;


namespace Elmerio.Product.IdentityBroker
{
    public class AdapterLDAPSchemaFactory : IPlugInFactory<StandardLDAPSchema, IEnumerable<IOperationalAdapter>>
    {
        public StandardLDAPSchema CreateComponent(IEnumerable<IOperationalAdapter> adapters)
        {
            var schema = new StandardLDAPSchema();

            foreach (var adapter in adapters)
            {
                var schemaConfiguration = adapter.Adapter.GetAdapterSchemaConfiguration();
                var adapterSchema = adapter.Adapter.Schema;
                
                var required = new List<AttributeTypeDescription>();
                var optional = new List<AttributeTypeDescription>();

                foreach (var key in adapterSchema)
                {
                    // The field's configuration is looked up by the same key as its schema entry.
                    // Its Id gives the attribute OID, and its Required flag decides which object
                    // class list the attribute joins.
                    var fieldSchemaConfiguration = schemaConfiguration[key.Key];
                    var valueType = key.Value.ValueType;

                    var typeSyntax = TypeSyntaxMapper.MapTypeSyntax(valueType);
                    var equalityMatchingRule = TypeSyntaxMapper.MapEqualityMatchingRule(valueType);
                    var orderingMatchingRule = TypeSyntaxMapper.MapOrderingMatchingRule(valueType);
                    var partialMatchingRule = TypeSyntaxMapper.MapPartialMatchingRule(valueType);

                    // The attribute is named after the field and gets an empty description. It is
                    // multi-valued when the field is, and writable exactly when the field is not
                    // ReadOnly.
                    var attributeType = new AttributeTypeDescription(
                        CreateAttributeTypeOid(fieldSchemaConfiguration.Id),
                        new Asn1UTF8String(key.Value.FieldName.ValueName),
                        new Asn1UTF8String(string.Empty),
                        Asn1Boolean.False,
                        new AttributeTypeInformation(
                            null,
                            equalityMatchingRule,
                            orderingMatchingRule,
                            partialMatchingRule,
                            typeSyntax,
                            key.Value.MultiValued,
                            Asn1Boolean.False,
                            key.Value.ReadOnly == false,
                            new Asn1Enumerated(0)
                            )
                        );

                    if (fieldSchemaConfiguration.Required == false)
                        optional.Add(attributeType);
                    else
                        required.Add(attributeType);

                    // Each attribute type goes into the shared schema as well as into this
                    // adapter's object class, so the attributes of all adapters end up in one
                    // schema.
                    schema.AddAttributeType(attributeType);
                }

                // The object class takes its OID from the adapter configuration Id and its name
                // from the configured ObjectClass.
                var sot = new ObjectClassDescription(
                    CreateObjectClassOid(adapter.Configuration.Id),
                    new Asn1UTF8String(adapter.Configuration.ObjectClass),
                    new Asn1UTF8String(string.Empty),
                    Asn1Boolean.False,
                    new ObjectClassInformation(
                        new[] { new ObjectClassDescriptions.TopObjectClass() },
                        ObjectClassKind.Structural,
                        required,
                        optional
                        )
                    
                    
                );

                schema.AddObjectClass(sot);
            }

            return schema;
        }

        private string CreateAttributeTypeOid(Guid id)
        {
            //1.2.36.109584947.1.1.1 = experimental, IdentityBroker, AttributeType
            return $"1.2.36.109584947.1.1.1.{ConvertGuidToBase10String(id)}";
        }

        private string CreateObjectClassOid(Guid id)
        {
            //1.2.36.109584947.1.1.2 = experimental, IdentityBroker, LDAPObjectClass
            return $"1.2.36.109584947.1.1.2.{ConvertGuidToBase10String(id)}";
        }

        private string ConvertGuidToBase10String(Guid guid)
        {
            // The leading 0 keeps the parse unsigned. HexNumber reads a first digit of 8 to f as a
            // sign bit, so 32 f digits alone would give -1, but with the 0 they give 2^128-1. An
            // N-format Guid whose digits are all 0 except a final 10 gives 16, so the OID ends in
            // .16.
            return BigInteger.Parse("0" + guid.ToString("N"), System.Globalization.NumberStyles.HexNumber)
                .ToString("D", System.Globalization.CultureInfo.InvariantCulture);
        }
    }
}
