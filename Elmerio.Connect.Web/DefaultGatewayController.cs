/*
 * Serves the default gateway's edit form and display partial, both of which list the registered
 * gateway factories as name and display-name pairs. Edit loads the gateway's configuration as a
 * dynamic object but uses it only to trigger filling the factory list.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Dynamic;
using System.Linq;
using System.Threading.Tasks;
using System.Web.Mvc;
using Elmerio.Connect.Web.Client;
using ZenmeDor.Configuration;
using ZenmeDor.PlugIn.Interfaces;
using ZenmeDor.Web;
using ZenmeDor.Web.FieldConfiguration;
using ZenmeDor.Web.Options;
using ZenmeDor.Web.SiteMap;
using ZenmeDor.Web.Validation;
using Elmerio.Product.IdentityBroker;
using Elmerio.Connect.Web.Extensions.SiteMap;

namespace Elmerio.Connect.Web
{
  public class DefaultGatewayController : GatewayControllerBase
  {
    [HttpGet]
    public override async Task<ActionResult> Edit(EditGatewayInformation information)
    {
      return await information.NavigateToEdit(GatewayClient,
          PopulateDynamic,
          client => client.GetGatewayConfigurationAsync<dynamic>(information.GatewayId),
          Populate,
          view => View("CreateOrEdit", view));
    }

    [HttpGet]
    [HandleErrorPartialView()]
    public override async Task<PartialViewResult> Display(DisplayGatewayInformation information)
    {
      // Display ignores the gateway in its argument and shows only the known factories.
      var gatewayFactories = await GatewayFactories();
      var view = new DefaultGatewayViewInformation()
      {
        KnownGateways = gatewayFactories,
      };

      return PartialView("Display", view);
    }
    private async Task<KeyValuePair<string, string>[]> GatewayFactories()
    {
      // Each factory becomes a pair with Name as key and DisplayName as value;
      // ConfigureAwait(false) lets the continuation run without the captured request context.
      return (await GatewayClient.GetRegisteredGatewayFactoriesAsync().ConfigureAwait(false)).Select(factory => new KeyValuePair<string, string>(factory.Name, factory.DisplayName)).ToArray();
    }

    private void Populate(DefaultGatewayViewInformation view)
    {
      // This overload blocks on the factory lookup through Result instead of awaiting it.
      view.KnownGateways = GatewayFactories().Result;
    }
    private ViewResult PopulateView(DefaultGatewayViewInformation view)
    {
      return View("CreateOrEdit", view);
    }

    private async void Populate(dynamic config, DefaultGatewayViewInformation view)
    {
      view.KnownGateways = await GatewayFactories();
    }
    private ViewResult PopulateDynamic(DefaultGatewayViewInformation view)
    {
      return View("CreateOrEdit", view);
    }
  }
}
