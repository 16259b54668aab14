namespace Elmerio.Product.IdentityBroker
{
    /// <summary>
    /// Writes the configuration of a rename transformation (the rename transformation controller keeps one).
    /// </summary>
    public class RenameFieldsTransformationInformationAdapter
    {
    }
}
