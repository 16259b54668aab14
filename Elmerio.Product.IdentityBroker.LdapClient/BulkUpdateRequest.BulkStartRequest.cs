namespace Elmerio.Product.IdentityBroker
{
	/// <summary>
	/// Extended operation request to begin a bulk update.
	/// </summary>
	/// <remarks>
	/// The bulk update operation allows LDAP clients to send more than one update operation (add, modify, delete, move, rename)
	/// per LDAP message to the LDAP service. This information can be used to optimize the operations to the service, which may
	/// be much more efficient at processing a number of operations in parallel than would be done if received over multiple passes.
	/// </remarks>
	public partial class BulkUpdateRequest
	{
		/// <summary>
		/// Extended operation request for starting a bulk update to an LDAP service.
		/// </summary>
		private class BulkStartRequest : ExtendedRequest
		{
			/// <summary>
			/// Constructs an object with no additional data.
			/// </summary>
			public BulkStartRequest()
				: base(LdapResources.BulkStartRequestRequestNameOID)
			{
			}

			/// <summary>
			/// The name of the object type for this class, as represented in a trace message.
			/// </summary>
			public override string ObjectTypeName
			{
				get { return LdapResources.BulkStartRequestObjectTypeName; }
			}
		}
	}
}
