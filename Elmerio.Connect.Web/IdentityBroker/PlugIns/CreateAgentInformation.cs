namespace Elmerio.Connect.Web
{
    /// <summary>
    /// The type of agent a form creates (the factory name the agent list chose).
    /// </summary>
    public class CreateAgentInformation
    {
        /// <summary>Gets or sets the agent type.</summary>
        public string Extensibility { get; set; }
    }
}
