namespace Elmerio.Connect.Web
{
    using System.Globalization;
    using System.Resources;

    /// <summary>
    /// The strings of ConnectorApiResources, looked up in ConnectorApiResources.resx.
    /// </summary>
    public class ConnectorApiResources
    {
        private static ResourceManager _ResourceManager;

        private static CultureInfo _ResourceCulture;

        /// <summary>
        /// Gets the resource manager of the class.
        /// </summary>
        public static ResourceManager ResourceManager
        {
            get { return _ResourceManager ?? (_ResourceManager = new ResourceManager("Elmerio.Connect.Web.ConnectorApiResources", typeof(ConnectorApiResources).Assembly)); }
        }

        /// <summary>
        /// Gets or sets the culture of the lookups.
        /// </summary>
        public static CultureInfo Culture
        {
            get { return _ResourceCulture; }
            set { _ResourceCulture = value; }
        }

        /// <summary>
        /// Looks up the localized string ConnectorTypeNotFoundMessageTemplate.
        /// </summary>
        public static string ConnectorTypeNotFoundMessageTemplate
        {
            get { return ResourceManager.GetString("ConnectorTypeNotFoundMessageTemplate", _ResourceCulture); }
        }
    }
}
