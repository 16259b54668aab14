/*
 * Checks the attribute-type parser against a live slapd. It reads the attributeTypes values from
 * the server's subschema entry, parses each one into an LdapAttributeDefinition, and checks fields
 * of two known definitions, using the one server the slapd collection shares.
 */
using System.Linq;
using Elmerio.Product.IdentityBroker;
using Xunit;

namespace Security.Tests.Ldap
{
    [Collection(SlapdCollection.Name)]
    public class SchemaParserTests
    {
        private readonly SlapdFixture _Slapd;

        public SchemaParserTests(SlapdFixture slapd)
        {
            _Slapd = slapd;
        }

        [SlapdFact]
        public void AttributeDefinitions_ParseEveryAttributeTypeSlapdPublishes()
        {
            using (var connection = _Slapd.Bind())
            {
                // A base-scope search of cn=Subschema that asks only for attributeTypes; Single
                // requires exactly one entry back.
                var subschema = ((SearchResponse)connection.SendRequest(
                    new SearchRequest("cn=Subschema", "(objectClass=subschema)", SearchScope.BaseObject, LdapConstants.AttributeTypesAttribute))).Single();

                // Every published value must parse, and the Single calls below also fail if a name
                // is missing or appears twice.
                var definitions = subschema.Attributes[LdapConstants.AttributeTypesAttribute].Values.Select(value => new LdapAttributeDefinition(value)).ToList();
                var objectClass = definitions.Single(definition => definition.Name == LdapConstants.ObjectClassAttribute);
                var ordered = definitions.Single(definition => definition.Name == "olcOverlay");

                Assert.Equal(AttributeResources.AttributeTypeOIDSyntaxOID, objectClass.Syntax);
                Assert.Equal("objectIdentifierMatch", objectClass.Equality);
                Assert.True(ordered.SingleValued);
                Assert.Equal("olcDatabase", ordered.Super);
            }
        }
    }
}
