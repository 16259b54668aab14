namespace Elmerio.Connect.Web
{
    using System;
    using System.Collections.Generic;
    using System.Web;
    using System.Web.Hosting;
    using System.Web.Mvc;
    using Elmerio.Connect.Web.Client;
    using Elmerio.Connect.Web.Extensions.SiteMap;
    using ZenmeDor;
    using ZenmeDor.Configuration;
    using ZenmeDor.Naming;
    using ZenmeDor.Web;
    using ZenmeDor.Web.Authorization;
    using Elmerio.IdentityBroker.Client;
    using Elmerio.Product.IdentityBroker;

    /// <summary>
    /// Represents a view model used when displaying the alerts on the home page.
    /// </summary>
    public class HomeAlertsModel
    {
        /// <summary>
        /// Gets or sets the current alerts.
        /// </summary>
        public RemotingAlertInformation[] CurrentAlerts
        {
            // The alerts shown on the home page.
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the alert render functions.
        /// </summary>
        public IDictionary<string, Func<HtmlHelper, UrlHelper, RemotingAlertInformation, IHtmlString>> AlertRenderFunctions
        {
            // Keyed render functions, each taking the HTML and URL helpers and one alert and
            // returning its markup.
            get;
            set;
        }
    }
}
