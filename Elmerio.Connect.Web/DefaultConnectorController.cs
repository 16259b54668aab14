using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Web.Mvc;
using Elmerio.Connect.Web.Extensions;
using ZenmeDor.Web;

namespace Elmerio.Connect.Web
{
    /// <summary>
    /// Provides the default views for a connector.
    /// </summary>
    public class DefaultConnectorController : ConnectorControllerBase
    {
        /// <summary>
        /// Provides the default view for creation of a particular connector.
        /// </summary>
        public override async Task<ActionResult> Create(CreateConnectorInformation information)
        {
            // Get the names of the connector factories.
            var connectorFactories = await ConnectorFactories();

            // Create, Edit and Display all build the same view model; only the view name differs,
            // and Create and Edit share one CreateOrEdit view.
            var view = new DefaultConnectorViewInformation
                       {
                           KnownConnectors = connectorFactories
                       };

            // The incoming creation information is not used; the view is filled only with the
            // registered connector factories.
            return View(MVC.DefaultConnector.Views.ViewNames.CreateOrEdit,
                        view);
        }

        /// <summary>
        /// Provides the default view for editing a particular connector.
        /// </summary>
        public override async Task<ActionResult> Edit(EditConnectorInformation editInformation)
        {
            // Get the names of the connector factories.
            var connectorFactories = await ConnectorFactories();

            var view = new DefaultConnectorViewInformation
                       {
                           KnownConnectors = connectorFactories
                       };

            return View(MVC.DefaultConnector.Views.ViewNames.CreateOrEdit,
                        view);
        }

        /// <summary>
        /// Provides the default view for displaying information about this connection type.
        /// </summary>
        [HandleErrorPartialView]
        public override async Task<PartialViewResult> Display(DisplayConnectorInformation displayInformation)
        {
            // Get the names of the connector factories.
            var connectorFactories = await ConnectorFactories();

            var view = new DefaultConnectorViewInformation
                       {
                           KnownConnectors = connectorFactories
                       };

            // Display returns a partial view, and HandleErrorPartialView on this action handles
            // its errors as a partial view rather than a full page.
            return PartialView(MVC.DefaultConnector.Views.ViewNames.Display,
                               view);
        }

        /// <summary>
        /// Each factory is reduced to a Name/DisplayName pair so the view can key on the name and
        /// show the display name, for example ("Ldap", "LDAP Directory").
        /// </summary>
        private async Task<KeyValuePair<string, string>[]> ConnectorFactories()
        {
            // ConfigureAwait(false) is safe here only because nothing after it touches the request
            // context; the projection runs on whatever thread resumes.
            var enumerable = await ConnectorClient.GetRegisteredConnectorFactoriesAsync().ConfigureAwait(false);
            // ToArray materializes the list once, so the view does not re-enumerate the remote
            // result.
            return enumerable.Select(factory => new KeyValuePair<string, string>(factory.Name,
                                                                                  factory.DisplayName))
                             .ToArray();
        }
    }
}
