namespace Elmerio.Connect.Web
{
    /// <summary>
    /// The Identity Broker module of the studio.
    /// </summary>
    public static class IdentityBrokerModuleInformation
    {
        /// <summary>
        /// The name of the module.
        /// </summary>
        public const string ModuleName = "IdentityBroker";
    }
}
