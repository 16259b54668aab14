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
