/*
 * Singleton key for the SharePoint connector plug-in; the private constructor leaves SingletonBase
 * as the only way to get the instance.
 */
namespace Elmerio.Product.IdentityBroker
{
    using ZenmeDor;

    public class SharePointConnectorPlugInKey : ElmerioEnginePlugInKeyBase<SharePointConnectorPlugInKey>
    {
        private SharePointConnectorPlugInKey()
        {
        }

        public override string Name
        {
            get { return "Microsoft SharePoint connector"; }
        }
    }
}
