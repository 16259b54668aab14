using System.Xml.Linq;
using ZenmeDor;

namespace Elmerio.Product.EventBroker
{
  /// <summary>
  /// Defines the <see cref="ADSyncChangesConfigurationFactory"/> type.
  /// </summary>
  public class ADSyncChangesConfigurationFactory : ADChangesConfigurationFactoryBase<ADSyncChangesConfiguration>
  {
    /// <summary>
    /// Initializes a new instance of the <see cref="ADSyncChangesConfigurationFactory"/> class.
    /// </summary>
    public ADSyncChangesConfigurationFactory()
      : base(ADSyncElementName)
    { }
    

    /// <summary>
    /// Creates an instance of <see cref="ADSyncChangesConfiguration"/> given the specified parameters.
    /// </summary>
    protected override ADSyncChangesConfiguration GetConfiguration(XElement rootElement, string filter, string ouName)
    {
      // Server and AgentId stay unset here. Path and RootDsePath throw until Server is assigned
      // elsewhere.
      var configuration = new ADSyncChangesConfiguration
      {
        Filter = filter,
        OuName = ouName
      };

      return configuration;
    }
  }
}
