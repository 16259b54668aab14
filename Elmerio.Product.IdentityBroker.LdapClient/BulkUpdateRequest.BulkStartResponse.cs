using System.Linq;

namespace Elmerio.Product.IdentityBroker
{
	/// <summary>
	/// Extended operation response from starting a bulk update to an LDAP service.
	/// </summary>
	/// <remarks>
	/// The bulk update operation allows LDAP clients to send more than one update operation (add, modify, delete, move, rename)
	/// per LDAP message to the LDAP service. This information can be used to optimize the operations to the service, which may
	/// be much more efficient at processing a number of operations in parallel than would be done if received over multiple passes.
	/// </remarks>
	public partial class BulkUpdateRequest
	{
		/// <summary>
		/// Extended operation response from starting a bulk update to an LDAP service.
		/// </summary>
		private class BulkStartResponse : ExtendedResponse
		{
			/// <summary>
			/// Constructs an object from another extended response object.
			/// </summary>
			/// <param name="response">The extended response to construct the object from.</param>
			public BulkStartResponse(ExtendedResponse response)
				: base(response)
			{
			}

			/// <summary>
			/// The maximum number of operations that the server will be able to process in a single bulk update.
			/// </summary>
			public int MaxOperations
			{
				get
				{
					var value = new Asn1Integer(ResponseValue);
					// The response value is read as an integer, and the cast truncates any value
					// outside the int range.
					return (int)value.Value;
				}
			}

			/// <summary>
			/// The name of the object type for this class, as represented in a trace message.
			/// </summary>
			public override string ObjectTypeName
			{
				get { return LdapResources.BulkStartResponseObjectTypeName; }
			}
		}
	}
}
