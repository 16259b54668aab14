namespace Elmerio.Connect.Web
{
    using System.Globalization;
    using System.Resources;

    /// <summary>
    /// The strings of LockerSiteMapResources, looked up in LockerSiteMapResources.resx.
    /// </summary>
    public class LockerSiteMapResources
    {
        private static ResourceManager _ResourceManager;

        private static CultureInfo _ResourceCulture;

        /// <summary>
        /// Gets the resource manager of the class.
        /// </summary>
        public static ResourceManager ResourceManager
        {
            get { return _ResourceManager ?? (_ResourceManager = new ResourceManager("Elmerio.Connect.Web.LockerSiteMapResources", typeof(LockerSiteMapResources).Assembly)); }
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
        /// Looks up the localized string NavigationLinkDescription.
        /// </summary>
        public static string NavigationLinkDescription
        {
            get { return ResourceManager.GetString("NavigationLinkDescription", _ResourceCulture); }
        }

        /// <summary>
        /// Looks up the localized string NavigationLinkTitle.
        /// </summary>
        public static string NavigationLinkTitle
        {
            get { return ResourceManager.GetString("NavigationLinkTitle", _ResourceCulture); }
        }
    }
}
