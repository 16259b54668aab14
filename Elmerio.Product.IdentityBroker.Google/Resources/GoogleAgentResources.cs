namespace Elmerio.Product.IdentityBroker
{
    using System.Globalization;
    using System.Resources;

    /// <summary>
    /// The strings of the Google agent's group jobs, looked up in GoogleAgentResources.resx.
    /// </summary>
    internal static class GoogleAgentResources
    {
        private static readonly ResourceManager ResourceManager = new ResourceManager("Elmerio.Product.IdentityBroker.GoogleAgentResources", typeof(GoogleAgentResources).Assembly);

        /// <summary>
        /// The marker sent with a group create or patch when the entity has no image resource.
        /// </summary>
        internal static string GoogleGroupSkipProfile
        {
            get { return ResourceManager.GetString("GoogleGroupSkipProfile", CultureInfo.CurrentUICulture); }
        }
    }
}
