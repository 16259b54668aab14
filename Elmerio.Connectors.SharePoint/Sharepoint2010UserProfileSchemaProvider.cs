/*
 * Configures the shared user profile schema provider base with false and supplies this provider's
 * name and factory name.
 */
namespace Elmerio.Product.IdentityBroker
{
    public class Sharepoint2010UserProfileSchemaProvider : Sharepoint2010UserProfileSchemaProviderBase
    {        
        public Sharepoint2010UserProfileSchemaProvider()
            : base(false) { }

        public override string Name { get { return SharePointResources.Sharepoint2010UserProfileSchemaProviderName; } }

        /// <summary>
        /// The factory name
        /// </summary>
        public override string FactoryName { get { return "Elmerio.Providers.Sharepoint2010UserProfile"; } }
    }
}
