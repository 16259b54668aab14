/*
 * Identifies the configuration engine plug-in by the fixed name "Configuration".
 */
namespace Elmerio.Product.EventBroker
{
  using ZenmeDor;

  public class ConfigurationEnginePlugInKey : ElmerioEnginePlugInKeyBase<ConfigurationEnginePlugInKey>
  {
    public override string Name
    {
      get { return "Configuration"; }
    }
  }
}
