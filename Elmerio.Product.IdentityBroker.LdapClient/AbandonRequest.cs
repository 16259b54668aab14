using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Elmerio.Product.IdentityBroker
{
	/// <summary>
	/// Class representing an Abandon Request operation.
	/// </summary>
	/// <remarks>
	/// The purpose of this request is to allow a client to request that the server abort an operation that the client
	/// has previously extended. If the server does not support this request, then it will simply ignore the received message.
	/// This request, any outstanding requests and any responses with the message identifier specified are to be abandoned if
	/// possible.
	/// 
	/// There is no response defined in the Abandon Operation. Clients cannot rely to be notified whether the operation was
	/// abandoned or not.
	/// </remarks>
	public class AbandonRequest : Asn1Integer, ILdapRequestObject
	{
		/// <summary>
		/// The defined BER type tag of an AbandonRequest message.
		/// </summary>
		public static readonly Asn1Tag DefinedTag = Asn1Tag.Application(16, false);

		/// <summary>
		/// Constructs an object from a primitive value.
		/// </summary>
		/// <param name="contents">The primitive value of the abandon request.</param>
		public AbandonRequest(byte[] contents)
			: base(DefinedTag, contents)
		{
		}

		/// <summary>
		/// Constructs an object from a message identifier.
		/// </summary>
		/// <param name="messageId">The message identifier representing the operation to be abandoned.</param>
		public AbandonRequest(int messageId)
			: base(DefinedTag, messageId)
		{
		}

		#region ILdapRequest interface methods
		/// <summary>
		/// Returns an empty distinguished name, since this operation has no subject entry.
		/// </summary>
		public string DN
		{
			// Abandon names a message identifier, not an entry, so it has no subject DN to report.
			get { return string.Empty; }
		}

		/// <summary>
		/// The receive function is never called because the server sends no response to an abandon;
		/// waiting on one would block.
		/// </summary>
		public ILdapResult Send(Func<ILdapRequestObject, int> send, Func<int, LdapMessage> recv)
		{
			// The message identifier returned by send is discarded for the same reason: nothing
			// will arrive under it.
			send(this);

			// Protocol operation, so there is no result.
			return new LdapResult(ResultCode.Success, string.Empty, string.Empty);
		}
	
		/// <summary>
		/// As in Send, only the send step is awaited and the receive function is left unused.
		/// </summary>
		public async Task<ILdapResult> SendAsync(Func<ILdapRequestObject, Task<int>> sendAsync, Func<int, Task<LdapMessage>> recvAsync)
		{
			await sendAsync(this);

			// Protocol operation, so there is no result.
			return new LdapResult(ResultCode.Success, string.Empty, string.Empty);
		}

		/// <summary>
		/// Returns an empty controls list, since this request carries no controls.
		/// </summary>
		public IList<IControl> Controls
		{
			// A new empty array is returned on every call, so callers cannot share or change a
			// common list.
			get { return new IControl[0]; }
		}
		#endregion
	}
}
