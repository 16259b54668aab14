namespace Elmerio.Connect.Web
{
    using System.Globalization;
    using System.Resources;

    /// <summary>
    /// The strings of EntitySchemaResources, looked up in EntitySchemaResources.resx.
    /// </summary>
    public class EntitySchemaResources
    {
        private static ResourceManager _ResourceManager;

        private static CultureInfo _ResourceCulture;

        /// <summary>
        /// Gets the resource manager of the class.
        /// </summary>
        public static ResourceManager ResourceManager
        {
            get { return _ResourceManager ?? (_ResourceManager = new ResourceManager("Elmerio.Connect.Web.EntitySchemaResources", typeof(EntitySchemaResources).Assembly)); }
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
        /// Looks up the localized string AllText.
        /// </summary>
        public static string AllText
        {
            get { return ResourceManager.GetString("AllText", _ResourceCulture); }
        }

        /// <summary>
        /// Looks up the localized string EntityCreatedLabel.
        /// </summary>
        public static string EntityCreatedLabel
        {
            get { return ResourceManager.GetString("EntityCreatedLabel", _ResourceCulture); }
        }

        /// <summary>
        /// Looks up the localized string EntityModifiedLabel.
        /// </summary>
        public static string EntityModifiedLabel
        {
            get { return ResourceManager.GetString("EntityModifiedLabel", _ResourceCulture); }
        }

        /// <summary>
        /// Looks up the localized string NullText.
        /// </summary>
        public static string NullText
        {
            get { return ResourceManager.GetString("NullText", _ResourceCulture); }
        }

        /// <summary>
        /// Looks up the localized string PartitionIdLabel.
        /// </summary>
        public static string PartitionIdLabel
        {
            get { return ResourceManager.GetString("PartitionIdLabel", _ResourceCulture); }
        }

        /// <summary>
        /// Looks up the localized string SerializerDisplayBinaryText.
        /// </summary>
        public static string SerializerDisplayBinaryText
        {
            get { return ResourceManager.GetString("SerializerDisplayBinaryText", _ResourceCulture); }
        }

        /// <summary>
        /// Looks up the localized string SerializerDisplayLongText.
        /// </summary>
        public static string SerializerDisplayLongText
        {
            get { return ResourceManager.GetString("SerializerDisplayLongText", _ResourceCulture); }
        }

        /// <summary>
        /// Looks up the localized string EditSearchTermsTitle.
        /// </summary>
        public static string EditSearchTermsTitle
        {
            get { return ResourceManager.GetString("EditSearchTermsTitle", _ResourceCulture); }
        }
    }
}
