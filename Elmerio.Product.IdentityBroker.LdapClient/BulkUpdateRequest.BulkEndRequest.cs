using System.Linq;

namespace Elmerio.Product.IdentityBroker
{
	/// <summary>
	/// Extended operation request to close a bulk update.
	/// </summary>
	/// <remarks>
	/// The bulk update operation allows LDAP clients to send more than one update operation (add, modify, delete, move, rename)
	/// per LDAP message to the LDAP service. This information can be used to optimize the operations to the service, which may
	/// be much more efficient at processing a number of operations in parallel than would be done if received over multiple passes.
	/// </remarks>
	public partial class BulkUpdateRequest
	{
		/// <summary>
		/// Extended operation request to close a bulk update.
		/// </summary>
		private class BulkEndRequest : ExtendedRequest
		{
			/// <summary>
			/// Constructs an object from a number of pages.
			/// </summary>
			/// <param name="numPages">The number of pages sent to the server as part of a bulk update.</param>
			public BulkEndRequest(int numPages)
				: base(LdapResources.BulkEndRequestRequestNameOID, new Asn1Sequence((Asn1Integer)(numPages + 1))) // Sequence numbers are 1-based
			{
			}

			/// <summary>
			/// The name of the object type for this class, as represented in a trace message.
			/// </summary>
			public override string ObjectTypeName
			{
				get { return LdapResources.BulkEndRequestObjectTypeName; }
			}
		}
	}
}
