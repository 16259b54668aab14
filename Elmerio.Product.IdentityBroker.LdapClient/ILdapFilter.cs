namespace Elmerio.Product.IdentityBroker
{
	/// <summary>
	/// A search filter (RFC 4511 4.5.1.7), encoded as a BER element of the search request.
	/// </summary>
	public interface ILdapFilter : IAsn1Object
	{
	}
}
