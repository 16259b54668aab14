namespace Elmerio.Product.IdentityBroker
{
    using System.Collections.Generic;
    using Google.Apis.Admin.Directory.directory_v1.Data;

    /// <summary>
    /// Represents an adapter for merging group member data into a group entity.
    /// </summary>
    public partial interface IGroupMembersEntityAdapter
    {
        /// <summary>
        /// Merges group member data into a group entity.
        /// </summary>
        /// <param name="entity">The group entity.</param>
        /// <param name="groupMembers">The collection of gourp members.</param>
        void Merge(IConnectorEntity entity, IEnumerable<Member> groupMembers);
    }
}
