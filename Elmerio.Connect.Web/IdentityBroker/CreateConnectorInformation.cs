namespace Elmerio.Connect.Web
{
    /// <summary>
    /// The type of connector a form creates (the factory name the connector list chose).
    /// </summary>
    public class CreateConnectorInformation
    {
        /// <summary>Gets or sets the connector type.</summary>
        public string Type { get; set; }
    }
}
