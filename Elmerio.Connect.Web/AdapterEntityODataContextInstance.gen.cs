/*
 * Builds OData client containers for the adapter entity service. The static constructor resolves
 * the service address once from the application settings key and falls back to a local default if
 * that fails. Each Create call then returns a new container that copies every materialized entry's
 * raw properties into decorator entities.
 */
using System;
using System.Configuration;
using System.Linq;
using Elmerio.Product.IdentityBroker;
using Elmerio.Product.IdentityBroker.Default;
using Elmerio.Product.IdentityBroker.Elmerio.Product.IdentityBroker;

namespace Elmerio.Connect.Web
{
  /// <summary>
  /// A factory instance which creates instances of <see cref="Container"/>.
  /// </summary>
  public static class AdapterEntityODataContextInstance
  {
    private const string EndpointAddressConfigurationKeyName = "adapterEntityOdataContextAddress";
    private static readonly Uri DefaultEndpointAddress = new Uri("http://localhost:59992/");
    private static readonly Uri ServiceEndpointAddress;

    static AdapterEntityODataContextInstance()
    {
      try
      {
        // A missing key gives null, which makes the Uri constructor throw, so a missing or
        // malformed setting both end in the catch below.
        ServiceEndpointAddress = new Uri(ConfigurationManager.AppSettings[EndpointAddressConfigurationKeyName]);
      }
      catch (Exception)
      {
        ServiceEndpointAddress = DefaultEndpointAddress;
      }
    }

    /// <summary>
    /// Creates a new instance of the <see cref="Container"/>.
    /// </summary>
    /// <returns></returns>
    public static Container Create()
    {
      var container = new Container(ServiceEndpointAddress);
      container.Configurations.ResponsePipeline.OnEntityMaterialized(delegate(Microsoft.OData.Client.MaterializedEntityArgs args)
      {
        var entity = args.Entity as AdapterEntityODataDecorator;
        if (entity != null)
        {
          // Only decorator entities are filled; other entity types pass through unchanged.
          entity.Values = args.Entry.Properties.ToDictionary(prop => prop.Name, prop => prop.Value);
        }
      });

      return container;
    }
  }
}
