using System.Linq;
using Xunit;
using ZenmeDor.IO;

namespace Security.Tests.Ldap
{
    public class DistinguishedNameTests
    {
        [Fact]
        public void Parse_EscapedAndMultiPartComponents_GivesTheirValuesAndPrintsBack()
        {
            const string text = @"cn=Smith\, John+uid=js,ou=people,dc=example,dc=test";

            DistinguishedName dn = text;
            var rdn = Assert.IsAssignableFrom<IDistinguishedNameMultiPartComponent>(dn.RDN);

            Assert.Equal(4, dn.Components.Count());
            Assert.Equal(new[] { "Smith, John", "js" }, rdn.DistinguishedNameComponents.Select(c => c.AttributeValue));
            Assert.Equal(DNAttributeType.uid, rdn.DistinguishedNameComponents.Last().AttributeType);
            Assert.Equal("ou=people,dc=example,dc=test", dn.GetParent().ToString());
            Assert.Equal(text, dn.ToString());
        }

        [Fact]
        public void Parse_EscapedBackslashes_AreUnescapedOnce()
        {
            DistinguishedName escaped = @"cn=back\\slash,ou=Users,dc=IdentityBroker";
            DistinguishedName hex = @"cn=a\5cb,ou=Users,dc=IdentityBroker";

            Assert.Equal(@"back\slash", ((IDistinguishedNameComponent)escaped.RDN).AttributeValue);
            Assert.Equal(@"cn=back\\slash,ou=Users,dc=IdentityBroker", escaped.ToString());
            Assert.Equal(@"a\b", ((IDistinguishedNameComponent)hex.RDN).AttributeValue);
        }

        [Fact]
        public void Parse_TheAttributeTypesOfTheGatewaysNamesAndSchema()
        {
            foreach (var text in new[] { "sn=x,ou=Users,dc=IdentityBroker", "changeNumber=3,cn=changelog", "cn=Ada+sn=Lovelace,ou=Users,dc=IdentityBroker" })
            {
                Assert.Equal(text, ((DistinguishedName)text).ToString());
            }
        }

        [Fact]
        public void Descendants_AreToldFromChildrenAndStrangers()
        {
            DistinguishedName entry = "cn=a,ou=people,dc=example,dc=test";
            DistinguishedName suffix = "DC=example,DC=test";

            Assert.True(entry.SafeIsDescendent(suffix));
            Assert.False(entry.IsChild(suffix));
            Assert.True(entry.IsChild((DistinguishedName)"ou=people,dc=example,dc=test"));
            Assert.False(entry.SafeIsDescendent((DistinguishedName)"dc=other,dc=test"));
        }
    }
}
