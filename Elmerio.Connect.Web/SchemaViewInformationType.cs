namespace Elmerio.Connect.Web
{
    /// <summary>
    /// Information about what data is being displayed in the UI schema.
    /// </summary>
    public enum SchemaViewInformationType
    {
        /// <summary>
        /// Information is for locker data.
        /// </summary>
        LockerDetailsView,

        /// <summary>
        /// Information is for a schema in the schema details view.
        /// </summary>
        LockerDetailsViewSchema,

        /// <summary>
        /// Information is for a schema provider.
        /// </summary>
        SchemaProvider
    }
}
