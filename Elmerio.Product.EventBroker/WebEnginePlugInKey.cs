/*
 * Defines the web engine's plug-in key, whose Name is always the constant "Web".
 */
namespace Elmerio.Product.EventBroker
{
    using ZenmeDor;

    public class WebEnginePlugInKey : ElmerioEnginePlugInKeyBase<WebEnginePlugInKey>
    {
        public WebEnginePlugInKey()
        {
        }

        public override string Name
        {
            get { return "Web"; }
        }
    }
}
