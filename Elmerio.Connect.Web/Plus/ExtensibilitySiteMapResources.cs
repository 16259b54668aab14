namespace Elmerio.Connect.Web
{
    using System.Globalization;
    using System.Resources;

    /// <summary>
    /// The strings of ExtensibilitySiteMapResources, looked up in ExtensibilitySiteMapResources.resx.
    /// </summary>
    public class ExtensibilitySiteMapResources
    {
        private static ResourceManager _ResourceManager;

        private static CultureInfo _ResourceCulture;

        /// <summary>
        /// Gets the resource manager of the class.
        /// </summary>
        public static ResourceManager ResourceManager
        {
            get { return _ResourceManager ?? (_ResourceManager = new ResourceManager("Elmerio.Connect.Web.ExtensibilitySiteMapResources", typeof(ExtensibilitySiteMapResources).Assembly)); }
        }

        /// <summary>
        /// Gets or sets the culture of the lookups.
        /// </summary>
        public static CultureInfo Culture
        {
            get { return _ResourceCulture; }
            set { _ResourceCulture = value; }
        }
    }
}
