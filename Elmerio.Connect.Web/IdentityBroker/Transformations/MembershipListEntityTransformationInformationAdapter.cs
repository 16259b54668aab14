namespace Elmerio.Product.IdentityBroker
{
    /// <summary>
    /// Writes the configuration of a membership list (multivalue group) transformation (the multivalue group controller keeps one).
    /// </summary>
    public class MembershipListEntityTransformationInformationAdapter
    {
    }
}
