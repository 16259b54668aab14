using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;

namespace Elmerio.Product.IdentityBroker
{
    /// <summary>
    /// Represents the LDAP UnbindRequest TLV.
    /// </summary>
    public class UnbindRequest : Asn1Null, ILdapRequestObject
    {
        /// <summary>
        /// Defined constructor tag.
        /// </summary>
        public static readonly Asn1Tag DefinedTag = Asn1Tag.Application(2, false);

        /// <summary>
        /// Low-level constructor used when deserializing.
        /// </summary>
        /// <param name="contents"></param>
        public UnbindRequest(byte[] contents) : base(DefinedTag, contents) { }

        /// <summary>
        /// Sets the request tag to UnbindRequest.
        /// </summary>
        public UnbindRequest() : base(DefinedTag) { }

        /// <summary>
        /// Sends the UnbindRequest to the associated server.  Since the
        /// server does not response to an UnbindRequest, this method immediately
        /// returns with a ResultCode of Success.
        /// </summary>
        /// <param name="send"></param>
        /// <param name="recv"></param>
        /// <returns></returns>
        public ILdapResult Send(Func<ILdapRequestObject, int> send, Func<int, LdapMessage> recv)
        {
            // The server sends no reply to an unbind, so recv is never called and the message id
            // is ignored; Success means only that send returned.
            send(this);
            return new LdapResult(ResultCode.Success, string.Empty, string.Empty);
        }

        /// <summary>
        /// Asynchronous variant of Send.
        /// </summary>
        /// <param name="sendAsync"></param>
        /// <param name="recvAsync"></param>
        /// <returns></returns>
        public async Task<ILdapResult> SendAsync(Func<ILdapRequestObject, Task<int>> sendAsync, Func<int, Task<LdapMessage>> recvAsync)
        {
            // Same as Send: no response is awaited.
            await sendAsync(this);
            return new LdapResult(ResultCode.Success, string.Empty, string.Empty);
        }

        /// <summary>
        /// No entry for UnbindRequest; always empty.
        /// </summary>
        public string DN { get { return string.Empty; } }

        /// <summary>
        /// No controls are supported on this request.
        /// </summary>
        public IList<IControl> Controls { get { return new IControl[] { }; } }

        /// <summary>
        /// Friendly type name.
        /// </summary>
        public override string ObjectTypeName => LdapResources.UnbindRequestObjectTypeName;
    }
}
