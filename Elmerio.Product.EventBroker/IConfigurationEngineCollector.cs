/*
 * A WCF service contract with one operation returning the configuration engine's backup settings.
 */
namespace Elmerio.Product.EventBroker
{
  using System.ServiceModel;

  [ServiceContract]
  public interface IConfigurationEngineCollector
  {
    [OperationContract]
    ConfigurationEngineConfigurationInformation GetConfigurationEngineConfiguration();
  }
}
