namespace Elmerio.Product.IdentityBroker
{
    /// <summary>
    /// The table settings of a direct (database) connector, as its configuration holds them.
    /// </summary>
    public interface IDirectConnectorInformation
    {
        /// <summary>Gets the owner (schema) of the table.</summary>
        string Owner { get; }

        /// <summary>Gets the table.</summary>
        string Table { get; }

        /// <summary>Gets the number of rows read at once.</summary>
        int ReadThreshold { get; }

        /// <summary>Gets the filter of the rows.</summary>
        string Filter { get; }

        /// <summary>Gets the order of the rows.</summary>
        string Order { get; }

        /// <summary>Gets the column that tells when a row changed.</summary>
        string ModifiedColumn { get; }
    }
}
