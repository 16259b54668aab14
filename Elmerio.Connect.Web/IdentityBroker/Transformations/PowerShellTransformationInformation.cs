namespace Elmerio.Product.IdentityBroker
{
    /// <summary>
    /// The configuration of a PowerShell transformation.
    /// </summary>
    public class PowerShellTransformationInformation : IPowerShellTransformationInformation
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="PowerShellTransformationInformation"/> class.
        /// </summary>
        public PowerShellTransformationInformation(string transformationScript, string reverseTransformationScript, string schemaScript)
        {
            TransformationScript = transformationScript;
            ReverseTransformationScript = reverseTransformationScript;
            SchemaScript = schemaScript;
        }

        /// <inheritdoc/>
        public string TransformationScript { get; private set; }

        /// <inheritdoc/>
        public string ReverseTransformationScript { get; private set; }

        /// <inheritdoc/>
        public string SchemaScript { get; private set; }
    }
}
