using System.Collections.Generic;
using System.Linq;

namespace Elmerio.Product.IdentityBroker
{
	/// <summary>
	/// Extended operation response from an LDAP service.
	/// </summary>
	/// <remarks>
	/// The bulk update operation allows LDAP clients to send more than one update operation (add, modify, delete, move, rename)
	/// per LDAP message to the LDAP service. This information can be used to optimize the operations to the service, which may
	/// be much more efficient at processing a number of operations in parallel than would be done if received over multiple passes.
	/// </remarks>
	public partial class BulkUpdateRequest
	{
		/// <summary>
		/// Extended operation response from an LDAP service.
		/// </summary>
		private class UpdateResponse : ExtendedResponse
		{
			/// <summary>
			/// Constructs an object from another extended response object.
			/// </summary>
			/// <param name="response">The extended response to construct the object from.</param>
			public UpdateResponse(ExtendedResponse response)
				: base(response)
			{
			}

			/// <summary>
			/// A mapping of error offsets to error results.
			/// </summary>
			public IDictionary<int, ILdapResult> Errors
			{
				get
				{
					// The value is the whole encoding of the SEQUENCE OF errors.
					var value = (Asn1Sequence)new Asn1ObjectFactory().CreateComponent(ResponseValue);
					// Each error is a sequence of a 1-based operation offset and an LDAP result.
					// Example: offset 3 replaces results[2] in the page. A repeated offset makes
					// ToDictionary throw.
					return value.Cast<Asn1Sequence>().ToDictionary(error => (int)(long)(Asn1Integer)error[0], error => (ILdapResult)new LdapResult(error[1].Tag, error[1].ContentBytes));
				}
			}

			/// <summary>
			/// The name of the object type for this class, as represented in a trace message.
			/// </summary>
			public override string ObjectTypeName
			{
				get { return LdapResources.BulkUpdateResponseObjectTypeName; }
			}
		}
	}
}
