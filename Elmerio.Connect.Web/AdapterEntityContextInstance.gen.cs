using System;
using System.Configuration;
using System.ServiceModel;
using ZenmeDor.Linq;
using ZenmeDor.Linq.Communication.Wcf;
using Elmerio.Product.IdentityBroker;

namespace Elmerio.Connect.Web
{
  /// <summary>
  /// A factory instance which creates instances of <see cref="AdapterEntityInterLinqContext"/>.
  /// </summary>
  public static class AdapterEntityContextInstance
  {
    private const string EndpointAddressConfigurationKeyName = "adapterEntityContextAddress";

    private static readonly EndpointAddress DefaultEndpointAddress =
      new EndpointAddress("http://localhost:59990/IdentityBroker/AdapterEntityContext.wcf");

    private static readonly EndpointAddress ServiceEndpointAddress;

    static AdapterEntityContextInstance()
    {
      // Runs once per AppDomain, so a changed app setting takes effect only after the application
      // restarts.
      try
      {
        // A missing key gives a null string, which the EndpointAddress constructor rejects, so
        // that case lands on the default too; a malformed address does the same.
        ServiceEndpointAddress = new EndpointAddress(ConfigurationManager.AppSettings[EndpointAddressConfigurationKeyName]);
      }
      catch (Exception)
      {
        ServiceEndpointAddress = DefaultEndpointAddress;
      }
    }

    /// <summary>
    /// Creates a new instance of the <see cref="AdapterEntityInterLinqContext"/>.
    /// </summary>
    /// <returns></returns>
    public static AdapterEntityInterLinqContext Create()
    {
      // Each call opens its own handler and connection; callers get a fresh context every time and
      // nothing here shares or disposes it.
      var queryHandler = new ClientQueryWcfHandler();
      queryHandler.Connect("Elmerio.Product.IdentityBroker.EntityInterLinqContext", ServiceEndpointAddress);
      return new AdapterEntityInterLinqContext(queryHandler);
    }

    /// <summary>
    /// Provides access to the address of the WCF endpoint on which the Adapter Entity service is hosted.
    /// </summary>
    public static EndpointAddress EndpointAddress
    {
      get { return ServiceEndpointAddress; }
    }
  }
}
