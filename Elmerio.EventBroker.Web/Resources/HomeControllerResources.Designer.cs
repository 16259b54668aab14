namespace Elmerio.EventBroker.Web
{
    /// <summary>
    /// A strongly-typed resource class, for looking up localized strings; the strings live in
    /// HomeControllerResources.resx.
    /// </summary>
    public class HomeControllerResources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal HomeControllerResources()
        {
        }

        /// <summary>
        /// Returns the cached ResourceManager instance used by this class.
        /// </summary>
        public static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    resourceMan = new global::System.Resources.ResourceManager("Elmerio.EventBroker.Web.HomeControllerResources", typeof(HomeControllerResources).Assembly);
                }
                return resourceMan;
            }
        }

        /// <summary>
        /// Overrides the current thread's CurrentUICulture property for all resource lookups using
        /// this strongly typed resource class.
        /// </summary>
        public static global::System.Globalization.CultureInfo Culture
        {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        /// <summary>
        /// Looks up the localized string SchedulerEnabledMessage.
        /// </summary>
        public static string SchedulerEnabledMessage
        {
            get { return ResourceManager.GetString("SchedulerEnabledMessage", resourceCulture); }
        }

        /// <summary>
        /// Looks up the localized string SchedulerDisabledMessage.
        /// </summary>
        public static string SchedulerDisabledMessage
        {
            get { return ResourceManager.GetString("SchedulerDisabledMessage", resourceCulture); }
        }
    }
}
