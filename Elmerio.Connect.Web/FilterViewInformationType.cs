namespace Elmerio.Connect.Web
{
    /// <summary>
    /// Information regarding the data used in the view of a link filter.
    /// </summary>
    public enum FilterViewInformationType
    {
        /// <summary>
        /// Information is for an incoming filter in the link details view.
        /// </summary>
        LinkDetailsViewIncomingFilter,

        /// <summary>
        /// Information is for an outgoing filter in the link details view.
        /// </summary>
        LinkDetailsViewOutgoingFilter
    }
}
