namespace Elmerio.Product.IdentityBroker
{
    /// <summary>
    /// Reads the configuration of a membership list (multivalue group) transformation (the multivalue group controllers keep one).
    /// </summary>
    public class MembershipListEntityTransformationInformationFactory
    {
    }
}
