/*
 * Checks the exact BER bytes the filter parser produces for nested filters. It also checks that a
 * paged-results control taken from a server response keeps the server's cookie when its page size
 * changes. All encoding and decoding happens in memory.
 */
using Elmerio.Product.IdentityBroker;
using Xunit;

namespace Security.Tests.Ldap
{
    public class LdapEncodingTests
    {
        [Fact]
        public void FromString_NestedFilter_EncodesAsRfc4511Choices()
        {
            var filter = LdapFilterFactory.FromString("(&(cn=a*)(sn<=b))");

            // and [0] { substrings [4] { "cn", { initial [0] "a" } }, lessOrEqual [6] { "sn", "b" } }
            Assert.Equal(
                new byte[] { 0xA0, 0x14, 0xA4, 0x09, 0x04, 0x02, 0x63, 0x6E, 0x30, 0x03, 0x80, 0x01, 0x61, 0xA6, 0x07, 0x04, 0x02, 0x73, 0x6E, 0x04, 0x01, 0x62 },
                filter.EncodedBytes);
        }

        [Fact]
        public void FromString_NotFilterFollowedByAnotherFilter_KeepsBoth()
        {
            // The not filter closes before the sn term. The parser must resume after that closing
            // parenthesis so the and keeps both members.
            var filter = LdapFilterFactory.FromString("(&(!(cn=a))(sn=b))");

            // and [0] { not [2] { equalityMatch [3] { "cn", "a" } }, equalityMatch [3] { "sn", "b" } }
            Assert.Equal(
                new byte[] { 0xA0, 0x14, 0xA2, 0x09, 0xA3, 0x07, 0x04, 0x02, 0x63, 0x6E, 0x04, 0x01, 0x61, 0xA3, 0x07, 0x04, 0x02, 0x73, 0x6E, 0x04, 0x01, 0x62 },
                filter.EncodedBytes);
        }

        [Fact]
        public void PagedResultsControl_ServerCookieWithHighOctets_IsSentBackUnchanged()
        {
            var cookie = new byte[] { 0x84, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 };
            var value = new Asn1Sequence(new Asn1Integer(0), new Asn1OctetString(cookie));
            // Builds a response control the way a server would: the control type OID plus an octet
            // string wrapping the encoded size and cookie sequence.
            var response = new Control(new Asn1Sequence((Asn1OctetString)LdapResources.PagedResultsControlControlTypeOID, new Asn1OctetString(value.EncodedBytes)).ContentBytes);

            PagedResultsControl control = response;
            control.PageSize = 2;

            // Decodes the control's value again to read back the size and cookie that would be
            // sent.
            var sent = (Asn1Sequence)new Asn1ObjectFactory().CreateComponent(control.Value.ContentBytes);
            Assert.Equal(2L, (long)(Asn1Integer)sent[0]);
            Assert.Equal(cookie, sent[1].ContentBytes);
        }
    }
}
