namespace Elmerio.Connect.Web
{
    using System.Globalization;
    using System.Resources;

    /// <summary>
    /// The strings of ExtensibilityResources, looked up in ExtensibilityResources.resx.
    /// </summary>
    public class ExtensibilityResources
    {
        private static ResourceManager _ResourceManager;

        private static CultureInfo _ResourceCulture;

        /// <summary>
        /// Gets the resource manager of the class.
        /// </summary>
        public static ResourceManager ResourceManager
        {
            get { return _ResourceManager ?? (_ResourceManager = new ResourceManager("Elmerio.Connect.Web.ExtensibilityResources", typeof(ExtensibilityResources).Assembly)); }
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
        /// Looks up the localized string ExtensibleProvisioningCreateTitleDescriptionTemplate.
        /// </summary>
        public static string ExtensibleProvisioningCreateTitleDescriptionTemplate
        {
            get { return ResourceManager.GetString("ExtensibleProvisioningCreateTitleDescriptionTemplate", _ResourceCulture); }
        }

        /// <summary>
        /// Looks up the localized string ExtensibleProvisioningCreateTitleTemplate.
        /// </summary>
        public static string ExtensibleProvisioningCreateTitleTemplate
        {
            get { return ResourceManager.GetString("ExtensibleProvisioningCreateTitleTemplate", _ResourceCulture); }
        }

        /// <summary>
        /// Looks up the localized string ExtensibleProvisioningEditTitleDescriptionTemplate.
        /// </summary>
        public static string ExtensibleProvisioningEditTitleDescriptionTemplate
        {
            get { return ResourceManager.GetString("ExtensibleProvisioningEditTitleDescriptionTemplate", _ResourceCulture); }
        }

        /// <summary>
        /// Looks up the localized string ExtensibleProvisioningEditTitleTemplate.
        /// </summary>
        public static string ExtensibleProvisioningEditTitleTemplate
        {
            get { return ResourceManager.GetString("ExtensibleProvisioningEditTitleTemplate", _ResourceCulture); }
        }
    }
}
