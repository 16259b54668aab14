namespace Elmerio.Connect.Web
{

    /// <summary>
    /// Contains membership information for one group and member pair.
    /// </summary>
    public class InGroupViewInformation
    {

        /// <summary>
        /// Gets or sets an identifier for the member.
        /// </summary>
        public System.Guid Id { get; set; }

        /// <summary>
        /// Gets or sets a flag stating whether the member is contained in the group or not.
        /// </summary>
        public bool InGroup { get; set; }
    }
}
