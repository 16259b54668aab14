namespace Elmerio.Product.IdentityBroker.Rfc2251
{
    /// <summary>The authentication choice of a bind.</summary>
    public abstract class RfcAuthenticationChoice
    {
    }
}
