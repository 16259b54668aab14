namespace Elmerio.Product.IdentityBroker
{
    using System.Collections.Generic;

    using Google.Apis.Admin.Directory.directory_v1;
    using Google.Apis.Admin.Directory.directory_v1.Data;

    /// <summary>
    /// The reading of a group's members as the agent's group reads use it: the members are read
    /// as entities, one per member, and then merged into the group's entity.
    /// </summary>
    public partial interface IGroupMembersEntityAdapter
    {
        /// <summary>The request that reads a group's members.</summary>
        MembersResource.ListRequest GetUntypedMemberReadRequest(DirectoryService directoryService, string groupId);

        /// <summary>The members read, one entity each.</summary>
        IEnumerable<IConnectorEntity> ToMemberEntities(Members members);

        /// <summary>An entity holding only the group's member fields.</summary>
        IConnectorEntity ToEntity(IEnumerable<IConnectorEntity> memberEntities);

        /// <summary>Puts the group's member fields into its entity and returns the entity.</summary>
        IConnectorEntity UpdateEntity(IEnumerable<IConnectorEntity> memberEntities, IConnectorEntity entity);
    }
}
