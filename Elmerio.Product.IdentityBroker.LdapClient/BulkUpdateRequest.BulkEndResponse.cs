using System.Linq;

namespace Elmerio.Product.IdentityBroker
{
	/// <summary>
	/// Extended operation response from closing a bulk update.
	/// </summary>
	/// <remarks>
	/// The bulk update operation allows LDAP clients to send more than one update operation (add, modify, delete, move, rename)
	/// per LDAP message to the LDAP service. This information can be used to optimize the operations to the service, which may
	/// be much more efficient at processing a number of operations in parallel than would be done if received over multiple passes.
	/// </remarks>
	public partial class BulkUpdateRequest
	{
		/// <summary>
		/// Extended operation response from closing a bulk update.
		/// </summary>
		private class BulkEndResponse : ExtendedResponse
		{
			/// <summary>
			/// Constructs an object from another extended response object.
			/// </summary>
			/// <param name="response">The extended response to construct the object from.</param>
			public BulkEndResponse(ExtendedResponse response)
				: base(response)
			{
			}

			/// <summary>
			/// The name of the object type for this class, as represented in a trace message.
			/// </summary>
			public override string ObjectTypeName
			{
				// Only the result code is read from this response; the caller checks it.
				get { return LdapResources.BulkEndResponseObjectTypeName; }
			}
		}
	}
}
