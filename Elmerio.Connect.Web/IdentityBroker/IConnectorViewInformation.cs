namespace Elmerio.Connect.Web
{
    /// <summary>
    /// The view information of a type-specific connector editor: the details every connector has.
    /// </summary>
    public interface IConnectorViewInformation
    {
        /// <summary>
        /// Gets or sets the details every connector has.
        /// </summary>
        ConnectorDetailsViewInformation ConnectorDetails { get; set; }
    }
}
