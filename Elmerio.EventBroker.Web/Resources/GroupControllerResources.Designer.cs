namespace Elmerio.EventBroker.Web
{
    /// <summary>
    /// A strongly-typed resource class, for looking up localized strings; the strings live in
    /// GroupControllerResources.resx.
    /// </summary>
    public class GroupControllerResources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal GroupControllerResources()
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
                    resourceMan = new global::System.Resources.ResourceManager("Elmerio.EventBroker.Web.GroupControllerResources", typeof(GroupControllerResources).Assembly);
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
        /// Looks up the localized string GroupNonExistantTemplate.
        /// </summary>
        public static string GroupNonExistantTemplate
        {
            get { return ResourceManager.GetString("GroupNonExistantTemplate", resourceCulture); }
        }
    }
}
