namespace Elmerio.Connect.Web
{
    using System.Globalization;
    using System.Resources;

    /// <summary>
    /// The strings of ConnectorResources, looked up in ConnectorResources.resx.
    /// </summary>
    public class ConnectorResources
    {
        private static ResourceManager _ResourceManager;

        private static CultureInfo _ResourceCulture;

        /// <summary>
        /// Gets the resource manager of the class.
        /// </summary>
        public static ResourceManager ResourceManager
        {
            get { return _ResourceManager ?? (_ResourceManager = new ResourceManager("Elmerio.Connect.Web.ConnectorResources", typeof(ConnectorResources).Assembly)); }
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
        /// Looks up the localized string FunctionMenuBtnText.
        /// </summary>
        public static string FunctionMenuBtnText
        {
            get { return ResourceManager.GetString("FunctionMenuBtnText", _ResourceCulture); }
        }

        /// <summary>
        /// Looks up the localized string FunctionMenuBtnTitle.
        /// </summary>
        public static string FunctionMenuBtnTitle
        {
            get { return ResourceManager.GetString("FunctionMenuBtnTitle", _ResourceCulture); }
        }
    }
}
