using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Elmerio.Product.IdentityBroker
{
    /// <summary>
    /// Implements the DeleteRequest class as defined in RFC:2251
    /// </summary>
    /// <remarks>
    /// <para>Conforms to RFC:2251 - Section 4.8</para>
    /// </remarks>
    public class DeleteRequest : Asn1OctetString, ILdapRequestObject
    {
        /// <summary>
        /// Application tag 10, primitive: the body of a delete request is just the entry name, with
        /// no sequence around it.
        /// </summary>
        public static readonly Asn1Tag DefinedTag = Asn1Tag.Application(10, false);

        public DeleteRequest(byte[] contents)
            : base(DefinedTag, contents)
        {
        }

        /// <summary>
        /// DeleteRequest takes the LDAPDN of the entry to delete.
        /// </summary>
        /// <param name="dn"></param>
        public DeleteRequest(string dn)
            : base(DefinedTag, dn)
        {
        }

        /// <summary>
        /// Gets the LDAPDN representing the DN.
        /// </summary>
        /// <value>The DN.</value>
        public string DN
        {
            get { return Value; }
        }

        public ILdapResult Send(Func<ILdapRequestObject, int> send, Func<int, LdapMessage> recv)
        {
            // The send delegate returns the message id, which then picks the reply that matches
            // this request.
            int messageId = send(this);
            // The reply's operation is returned without checking that it is a delete response.
            return (ILdapResult)recv(messageId).Operation;
        }

        public async Task<ILdapResult> SendAsync(Func<ILdapRequestObject, Task<int>> sendAsync, Func<int, Task<LdapMessage>> recvAsync)
        {
            int messageId = await sendAsync(this);
            var response = await recvAsync(messageId);
            return (ILdapResult)response.Operation;
        }

        /// <summary>
        /// A new empty array is returned on each read, so controls added to it are lost and never
        /// sent.
        /// </summary>
        public IList<IControl> Controls => new IControl[0];

        public override string ObjectTypeName
        {
            get { return LdapResources.DeleteRequestObjectTypeName; }
        }
    }
}
