namespace Elmerio.Connect.Web
{
    /// <summary>
    /// The type of gateway a form creates (the factory name the gateway list chose).
    /// </summary>
    public class CreateGatewayInformation
    {
        /// <summary>Gets or sets the gateway type.</summary>
        public string Extensibility { get; set; }
    }
}
