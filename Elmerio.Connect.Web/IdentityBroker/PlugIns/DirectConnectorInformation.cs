namespace Elmerio.Product.IdentityBroker
{
    /// <summary>
    /// The table settings of a direct connector.
    /// </summary>
    public class DirectConnectorInformation : IDirectConnectorInformation
    {
        /// <inheritdoc/>
        public string Owner { get; set; }

        /// <inheritdoc/>
        public string Table { get; set; }

        /// <inheritdoc/>
        public int ReadThreshold { get; set; }

        /// <inheritdoc/>
        public string Filter { get; set; }

        /// <inheritdoc/>
        public string Order { get; set; }

        /// <inheritdoc/>
        public string ModifiedColumn { get; set; }
    }
}
