namespace Elmerio.Connect.Web.Extensions
{
    /// <summary>
    /// Strings of SchemaResources that the locker entity views use, looked up in SchemaResources.resx.
    /// </summary>
    public partial class SchemaResources
    {
        /// <summary>
        ///   Looks up the localized string BinaryViewShowOriginalText.
        /// </summary>
        public static string BinaryViewShowOriginalText
        {
            get { return ResourceManager.GetString("BinaryViewShowOriginalText", resourceCulture); }
        }

        /// <summary>
        ///   Looks up the localized string ViewEntityDialogTitle.
        /// </summary>
        public static string ViewEntityDialogTitle
        {
            get { return ResourceManager.GetString("ViewEntityDialogTitle", resourceCulture); }
        }
    }
}
