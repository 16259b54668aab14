namespace Elmerio.Product.IdentityBroker
{
    /// <summary>
    /// How the members of groups are read.
    /// </summary>
    public enum GroupMembersReadMethod
    {
        /// <summary>Members are named by the entities of the supplier adapters the groups come from.</summary>
        SourceGroup = 0,

        /// <summary>Members are named by their Google id.</summary>
        Id,

        /// <summary>Members are named by their email address.</summary>
        Email,
    }
}
