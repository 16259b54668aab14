using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Elmerio.Product.IdentityBroker
{
	/// <summary>
	/// The base request type for LDAP requests that have a DN and are represented by a sequence of Asn1 objects.
	/// </summary>
	public abstract class AbstractSequenceRequest : Asn1SequenceBase<IAsn1Object>, ILdapRequestObject
	{
		/// <summary>
		/// The index indicating the DN in a request.
		/// </summary>
		private const int DNIndex = 0;

		/// <summary>
		/// A lazy evaluated reference to the request's DN.
		/// </summary>
		private Lazy<string> _DN;

		/// <summary>
		/// Constructs a new instance of an Asn1Sequence with a specified tag and contents.
		/// </summary>
		/// <param name="tag">The tag of the sequence object.</param>
		/// <param name="contents">The sequence object's contents.</param>
		protected AbstractSequenceRequest(Asn1Tag tag, byte[] contents)
			: base(tag, contents)
		{
			// Init only builds the lazy DN accessor; the DN itself is not parsed until first read.
			Init();
		}

		/// <summary>
		/// Constructs a new instance of an Asn1Sequence with a specified tag and contents.
		/// </summary>
		/// <param name="tag">The tag of the sequence object.</param>
		/// <param name="contents">The sequence object's contents.</param>
		protected AbstractSequenceRequest(Asn1Tag tag, IEnumerable<IAsn1Object> contents)
			: base(tag, contents)
		{
			Init();
		}

		/// <summary>
		/// Constructs a new instance of an Asn1Sequence with a specified tag and contents.
		/// </summary>
		/// <param name="tag">The tag of the sequence object.</param>
		/// <param name="contents">The sequence object's contents.</param>
		protected AbstractSequenceRequest(Asn1Tag tag, params IAsn1Object[] contents)
			: this(tag, contents.AsEnumerable())
		{
		}

		/// <summary>
		/// The distinguished name of an LDAP entry that the request relates to.
		/// </summary>
		public string DN
		{
			// The first read parses the DN and caches it; a missing element throws on that read,
			// not at construction.
			get { return _DN.Value; }
		}

		#region ILdapRequest interface methods
		/// <summary>
		/// The response is assumed to carry an operation that implements ILdapResult; any other
		/// operation type makes the cast throw InvalidCastException.
		/// </summary>
		public virtual ILdapResult Send(Func<ILdapRequestObject, int> send, Func<int, LdapMessage> recv)
		{
			var messageId = send(this);

			var message = recv(messageId);

			return (ILdapResult)message.Operation;
		}

		public virtual async Task<ILdapResult> SendAsync(Func<ILdapRequestObject, Task<int>> sendAsync, Func<int, Task<LdapMessage>> recvAsync)
		{
			var messageId = await sendAsync(this);

			var message = await recvAsync(messageId);

			return (ILdapResult)message.Operation;
		}

		/// <summary>
		/// Returns an empty controls list, since the request carries no controls.
		/// </summary>
		public virtual IList<IControl> Controls
		{
			get{ return new IControl[0]; }
		}
		#endregion

		#region Private implementation methods
		/// <summary>
		/// Initializes reusable parsed request parts.
		/// </summary>
		private void Init()
		{
			_DN = new Lazy<string>(() =>
			{
				try
				{
					// A first element that is not an octet string yields an empty DN rather than
					// an exception. Only a sequence with no elements at all reaches the
					// out-of-range handler.
					return (string)(this[DNIndex] as Asn1OctetString ?? (Asn1OctetString)string.Empty);
				}
				catch (ArgumentOutOfRangeException ex)
				{
					throw HandleOutOfRangeException("DN", "AbstractSequenceRequest", DNIndex, ex);
				}
			});
		}
		#endregion
	}
}
