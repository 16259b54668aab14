namespace Elmerio.Product.IdentityBroker
{
    /// <summary>
    /// The configuration of a PowerShell transformation.
    /// </summary>
    public interface IPowerShellTransformationInformation
    {
        /// <summary>Gets the script run on the entities read.</summary>
        string TransformationScript { get; }

        /// <summary>Gets the script run on the entities written.</summary>
        string ReverseTransformationScript { get; }

        /// <summary>Gets the script that gives the fields the transformation adds.</summary>
        string SchemaScript { get; }
    }
}
