namespace Elmerio.Product.IdentityBroker
{
    /// <summary>
    /// Reads the configuration of a group transformation (the group transformation controller keeps one).
    /// </summary>
    public class GroupTransformationInformationFactory
    {
    }
}
