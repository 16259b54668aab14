/*
 * Builds a password modify extended request. The user DN under context tag 0, an optional old
 * password under tag 1 and the new password under tag 2 are packed into one sequence, and that
 * sequence's encoded bytes become the request value. Passwords arrive as SecureString and are
 * turned into plain strings only while the request is built.
 */
using System;
using System.Security;
using System.Text;

namespace Elmerio.Product.IdentityBroker
{
    public class PasswordModifyRequest : ExtendedRequest
    {
        private PasswordModifyRequest(Asn1Sequence sequence)
            : base(LdapResources.PasswordModifyRequestRequestNameOID, sequence.EncodedBytes)
        {
        }

        public PasswordModifyRequest(string dn, SecureString newPassword)
            : this(new Asn1Sequence(
                       new Asn1OctetString(Asn1Tag.Context(0, false), dn),
                       new Asn1OctetString(Asn1Tag.Context(2, false), newPassword.GetString())))
        {
        }

        public PasswordModifyRequest(string dn, SecureString oldPassword, SecureString newPassword)
            : this(new Asn1Sequence(
                       new Asn1OctetString(Asn1Tag.Context(0, false), dn),
                       new Asn1OctetString(Asn1Tag.Context(1, false), oldPassword.GetString()),
                       new Asn1OctetString(Asn1Tag.Context(2, false), newPassword.GetString())))
        {
        }

        public override string ObjectTypeName { get { return LdapResources.PasswordModifyRequestObjectTypeName; } }
    }

    internal static class SecureStringExtensions
    {
        public static string GetString(this SecureString value)
        {
            // The BSTR copy sits in unmanaged memory, so the finally block frees it even if
            // reading it throws.
            IntPtr ptr = System.Runtime.InteropServices.Marshal.SecureStringToBSTR(value);
            try
            {
                return System.Runtime.InteropServices.Marshal.PtrToStringBSTR(ptr);
            }
            finally
            {
                System.Runtime.InteropServices.Marshal.FreeBSTR(ptr);
            }
        }
    }
}
