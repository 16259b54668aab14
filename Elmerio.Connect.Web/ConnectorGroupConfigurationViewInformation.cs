namespace Elmerio.Connect.Web
{

    /// <summary>
    /// View information for the connector group configuration.
    /// </summary>
    public class ConnectorGroupConfigurationViewInformation
        : CoreGroupConfigurationViewInformation
    {

        /// <summary>
        ///   Determines if the grouping is using exclusion for named member resolution.
        /// </summary>
        public bool Exclusion { get; set; }
    }
}
