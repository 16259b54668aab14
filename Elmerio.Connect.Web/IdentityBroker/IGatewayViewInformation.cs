namespace Elmerio.Connect.Web
{
    /// <summary>
    /// The view information of a type-specific gateway editor: the details every gateway has.
    /// </summary>
    public interface IGatewayViewInformation
    {
        /// <summary>
        /// Gets or sets the details every gateway has.
        /// </summary>
        GatewayDetailsViewInformation GatewayDetails { get; set; }
    }
}
