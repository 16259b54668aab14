namespace Elmerio.Connect.Web
{
    using System.Globalization;
    using System.Resources;

    /// <summary>
    /// The strings of PlusSiteMapResources, looked up in PlusSiteMapResources.resx.
    /// </summary>
    public class PlusSiteMapResources
    {
        private static ResourceManager _ResourceManager;

        private static CultureInfo _ResourceCulture;

        /// <summary>
        /// Gets the resource manager of the class.
        /// </summary>
        public static ResourceManager ResourceManager
        {
            get { return _ResourceManager ?? (_ResourceManager = new ResourceManager("Elmerio.Connect.Web.PlusSiteMapResources", typeof(PlusSiteMapResources).Assembly)); }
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
        /// Looks up the localized string LinkCreateOrEditBaselineSynchronizeTiming.
        /// </summary>
        public static string LinkCreateOrEditBaselineSynchronizeTiming
        {
            get { return ResourceManager.GetString("LinkCreateOrEditBaselineSynchronizeTiming", _ResourceCulture); }
        }

        /// <summary>
        /// Looks up the localized string LinkCreateOrEditBaselineSynchronizeTimingPost.
        /// </summary>
        public static string LinkCreateOrEditBaselineSynchronizeTimingPost
        {
            get { return ResourceManager.GetString("LinkCreateOrEditBaselineSynchronizeTimingPost", _ResourceCulture); }
        }

        /// <summary>
        /// Looks up the localized string LinkCreateOrEditChangesSynchronizeTiming.
        /// </summary>
        public static string LinkCreateOrEditChangesSynchronizeTiming
        {
            get { return ResourceManager.GetString("LinkCreateOrEditChangesSynchronizeTiming", _ResourceCulture); }
        }

        /// <summary>
        /// Looks up the localized string LinkCreateOrEditChangesSynchronizeTimingPost.
        /// </summary>
        public static string LinkCreateOrEditChangesSynchronizeTimingPost
        {
            get { return ResourceManager.GetString("LinkCreateOrEditChangesSynchronizeTimingPost", _ResourceCulture); }
        }

        /// <summary>
        /// Looks up the localized string LinkDeleteBaselineSynchronizeTiming.
        /// </summary>
        public static string LinkDeleteBaselineSynchronizeTiming
        {
            get { return ResourceManager.GetString("LinkDeleteBaselineSynchronizeTiming", _ResourceCulture); }
        }

        /// <summary>
        /// Looks up the localized string LinkDeleteChangesSynchronizeTiming.
        /// </summary>
        public static string LinkDeleteChangesSynchronizeTiming
        {
            get { return ResourceManager.GetString("LinkDeleteChangesSynchronizeTiming", _ResourceCulture); }
        }

        /// <summary>
        /// Looks up the localized string LinkDisplayBaselineSynchronizeTimings.
        /// </summary>
        public static string LinkDisplayBaselineSynchronizeTimings
        {
            get { return ResourceManager.GetString("LinkDisplayBaselineSynchronizeTimings", _ResourceCulture); }
        }

        /// <summary>
        /// Looks up the localized string LinkDisplayChangesSynchronizeTimings.
        /// </summary>
        public static string LinkDisplayChangesSynchronizeTimings
        {
            get { return ResourceManager.GetString("LinkDisplayChangesSynchronizeTimings", _ResourceCulture); }
        }
    }
}
