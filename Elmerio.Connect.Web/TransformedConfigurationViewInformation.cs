namespace Elmerio.Connect.Web
{

    /// <summary>
    ///   Contains view information for a configuration item transformed by an entity transformation.
    /// </summary>
    public class TransformedConfigurationViewInformation
    {

        /// <summary>
        ///   Gets or sets the transformed html text.
        /// </summary>
        public string TransformedConfigurationHtmlString { get; set; }
    }
}
