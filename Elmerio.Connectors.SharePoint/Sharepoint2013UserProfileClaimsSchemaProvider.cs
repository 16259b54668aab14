/*
 * Schema provider for SharePoint 2013 user profiles with claims: it reuses the 2010 base logic
 * with the key-as-string flag set to true and supplies its own display name and factory name.
 */
namespace Elmerio.Product.IdentityBroker
{
    public class Sharepoint2013UserProfileClaimsSchemaProvider : Sharepoint2010UserProfileSchemaProviderBase
    {
        public Sharepoint2013UserProfileClaimsSchemaProvider() : base(true)
        {
        }

        public override string Name
        {
            get { return SharePointResources.Sharepoint2013UserProfileClaimsSchemaProviderName; }
        }

        public override string FactoryName
        {
            get { return "Elmerio.Providers.Sharepoint2013UserProfileClaims"; }
        }

    }
}
