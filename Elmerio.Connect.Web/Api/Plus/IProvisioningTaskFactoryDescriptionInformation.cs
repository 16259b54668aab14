namespace Elmerio.Product.Plus
{
    /// <summary>
    /// The description of a provisioning task factory.
    /// </summary>
    public interface IProvisioningTaskFactoryDescriptionInformation
    {
        /// <summary>
        /// Gets the Name.
        /// </summary>
        string Name { get; }

        /// <summary>
        /// Gets the ProvisionDisplayName.
        /// </summary>
        string ProvisionDisplayName { get; }

        /// <summary>
        /// Gets the ProvisionDescription.
        /// </summary>
        string ProvisionDescription { get; }
    }
}
