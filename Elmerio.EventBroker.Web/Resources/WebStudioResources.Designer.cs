namespace Elmerio.Product.EventBroker
{
    /// <summary>
    /// A strongly-typed resource class, for looking up localized strings; the strings live in
    /// WebStudioResources.resx.
    /// </summary>
    public class WebStudioResources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal WebStudioResources()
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
                    resourceMan = new global::System.Resources.ResourceManager("Elmerio.Product.EventBroker.WebStudioResources", typeof(WebStudioResources).Assembly);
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
        /// Looks up the localized string InvalidUriMessageTemplate.
        /// </summary>
        public static string InvalidUriMessageTemplate
        {
            get { return ResourceManager.GetString("InvalidUriMessageTemplate", resourceCulture); }
        }

        /// <summary>
        /// Looks up the localized string InvalidGuidErrorMessage.
        /// </summary>
        public static string InvalidGuidErrorMessage
        {
            get { return ResourceManager.GetString("InvalidGuidErrorMessage", resourceCulture); }
        }

        /// <summary>
        /// Looks up the localized string InvalidConnectionStringErrorMessage.
        /// </summary>
        public static string InvalidConnectionStringErrorMessage
        {
            get { return ResourceManager.GetString("InvalidConnectionStringErrorMessage", resourceCulture); }
        }
    }
}
