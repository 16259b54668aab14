namespace Elmerio.Connect.Web
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Web;
    using System.Web.Mvc;
    using ZenmeDor;
    using ZenmeDor.Web;

    /// <summary>
    /// Creates a Connect (Plus) plug-in controller (a provisioning task editor, for instance).
    /// </summary>
    public interface IPlusExtensibilityPlugInFactory : IPlugInFactory<ExtensiblePlusControllerBase, IElmerioStudioExtensibilityPlugInInformation>
    {
    }

    /// <summary>
    /// The panels other parts add to the adapter details page (the Connect field priorities, for
    /// instance), each at its position.
    /// </summary>
    public class AdapterDetailsProvider
    {
        private static readonly AdapterDetailsProvider _Instance = new AdapterDetailsProvider();

        private readonly SortedDictionary<int, Func<HtmlHelper, AdapterViewInformation, IHtmlString>> _Providers = new SortedDictionary<int, Func<HtmlHelper, AdapterViewInformation, IHtmlString>>();

        /// <summary>
        /// Gets the providers of the application.
        /// </summary>
        public static AdapterDetailsProvider Instance
        {
            get { return _Instance; }
        }

        /// <summary>
        /// Adds a panel at a position; a later panel at the same position replaces the earlier one.
        /// </summary>
        /// <param name="position">The position of the panel on the page.</param>
        /// <param name="provider">Renders the panel of an adapter.</param>
        public void AddProvider(int position, Func<HtmlHelper, AdapterViewInformation, IHtmlString> provider)
        {
            if (provider == null)
            {
                throw new ArgumentNullException("provider");
            }

            lock (_Providers)
            {
                _Providers[position] = provider;
            }
        }

        /// <summary>
        /// Renders the panels of an adapter in the order of their positions.
        /// </summary>
        /// <param name="html">The HTML helper of the adapter page.</param>
        /// <param name="adapter">The adapter.</param>
        /// <returns>The panels.</returns>
        public IHtmlString Render(HtmlHelper html, AdapterViewInformation adapter)
        {
            Func<HtmlHelper, AdapterViewInformation, IHtmlString>[] providers;
            lock (_Providers)
            {
                providers = _Providers.Values.ToArray();
            }

            return new HtmlString(string.Concat(providers.Select(provider => provider(html, adapter).ToHtmlString())));
        }
    }
}
