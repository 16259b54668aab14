/*
 * Parses distinguished names from strings through the implicit conversion, with no server
 * involved. It checks escaping, a first component made of several attribute values, parent lookup,
 * printing back, and the two ancestry tests.
 */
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
            // Backslash-comma and a doubled backslash are escapes inside the first value. The plus
            // sign joins a second attribute into the same first component.
            const string text = @"cn=Smith\, John\\Jr+sn=Smith,ou=people,dc=example,dc=test";

            DistinguishedName dn = text;
            var rdn = Assert.IsAssignableFrom<IDistinguishedNameMultiPartComponent>(dn.RDN);

            // Four components: the two-part first component counts once, followed by ou and both
            // dc parts.
            Assert.Equal(4, dn.Components.Count());
            Assert.Equal(new[] { @"Smith, John\Jr", "Smith" }, rdn.DistinguishedNameComponents.Select(c => c.AttributeValue));
            Assert.Equal(DNAttributeType.sn, rdn.DistinguishedNameComponents.Last().AttributeType);
            Assert.Equal("ou=people,dc=example,dc=test", dn.GetParent().ToString());
            Assert.Equal(text, dn.ToString());
            // A hex escape is undone once as well; the gateway's change log entries are named by changeNumber.
            Assert.Equal(@"a\b", ((IDistinguishedNameComponent)((DistinguishedName)@"cn=a\5cb,dc=test").RDN).AttributeValue);
            Assert.Equal("changeNumber=3,cn=changelog", ((DistinguishedName)"changeNumber=3,cn=changelog").ToString());
        }

        [Fact]
        public void Descendants_AreToldFromChildrenAndStrangers()
        {
            DistinguishedName entry = "cn=a,ou=people,dc=example,dc=test";
            // Upper-case DC still matches below, so the ancestry test ignores the case of
            // attribute types.
            DistinguishedName suffix = "DC=example,DC=test";

            Assert.True(entry.SafeIsDescendent(suffix));
            // IsChild holds only for the immediate parent, while SafeIsDescendent accepts any
            // ancestor.
            Assert.False(entry.IsChild(suffix));
            Assert.True(entry.IsChild((DistinguishedName)"ou=people,dc=example,dc=test"));
            Assert.False(entry.SafeIsDescendent((DistinguishedName)"dc=other,dc=test"));
        }
    }
}
