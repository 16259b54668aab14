namespace Elmerio.EventBroker.Web
{
    /// <summary>
    /// A strongly-typed resource class, for looking up localized strings; the strings live in
    /// LoggingControllerResources.resx.
    /// </summary>
    public class LoggingControllerResources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal LoggingControllerResources()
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
                    resourceMan = new global::System.Resources.ResourceManager("Elmerio.EventBroker.Web.LoggingControllerResources", typeof(LoggingControllerResources).Assembly);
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
        /// Looks up the localized string LogFileNotFoundErrorMessageTemplate.
        /// </summary>
        public static string LogFileNotFoundErrorMessageTemplate
        {
            get { return ResourceManager.GetString("LogFileNotFoundErrorMessageTemplate", resourceCulture); }
        }

        /// <summary>
        /// Looks up the localized string DaysKeepBuiltinLogsPositiveIntegerMessageError.
        /// </summary>
        public static string DaysKeepBuiltinLogsPositiveIntegerMessageError
        {
            get { return ResourceManager.GetString("DaysKeepBuiltinLogsPositiveIntegerMessageError", resourceCulture); }
        }
    }
}
