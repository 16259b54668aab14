namespace Elmerio.Connect.Web.Extensions
{
    /// <summary>
    /// Strings of SchemaResources that the locker entity views use and 028's designer (another version) lacks;
    /// their text is not in the first commit, so their values are empty (see SchemaResources.resx).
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
