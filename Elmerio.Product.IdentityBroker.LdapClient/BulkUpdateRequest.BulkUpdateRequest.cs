using System.Collections.Generic;
using System.Linq;

namespace Elmerio.Product.IdentityBroker
{
	/// <summary>
	/// Extended operation request to an LDAP service.
	/// </summary>
	/// <remarks>
	/// The bulk update operation allows LDAP clients to send more than one update operation (add, modify, delete, move, rename)
	/// per LDAP message to the LDAP service. This information can be used to optimize the operations to the service, which may
	/// be much more efficient at processing a number of operations in parallel than would be done if received over multiple passes.
	/// </remarks>
	public partial class BulkUpdateRequest
	{
		/// <summary>
		/// Extended operation request to an LDAP service.
		/// </summary>
		private class UpdateRequest : ExtendedRequest
		{
			/// <summary>
			/// Constructs a new instance of an extended request object from a request name object identifier and a sequence of requests.
			/// </summary>
			/// <param name="sequenceNumber">The sequence number of the page of update requests to send.</param>
			/// <param name="requests">The sequence of update requests to send in a page.</param>
			public UpdateRequest(int sequenceNumber, IList<ILdapRequestObject> requests)
				: base(LdapResources.BulkUpdateRequestRequestNameOID, new Asn1Sequence((Asn1Integer)sequenceNumber, new Asn1Sequence(requests.Select(request => new Asn1Sequence(request, new Asn1Sequence(Asn1Tag.Context(0, false)))))))
			{
				// The original requests are kept alongside the encoded page so that error offsets
				// can be mapped back to DNs.
				Requests = requests;
			}

			/// <summary>
			/// The pages of update requests being sent to the LDAP service.
			/// </summary>
			public IEnumerable<ILdapRequestObject> Requests
			{
				get;
				private set;
			}

			/// <summary>
			/// The name of the object type for this class, as represented in a trace message.
			/// </summary>
			public override string ObjectTypeName
			{
				get { return LdapResources.BulkUpdateRequestObjectTypeName; }
			}
		}
	}
}
