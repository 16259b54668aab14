namespace Elmerio.Product.IdentityBroker
{
    using Google.Apis.Admin.Directory.directory_v1.Data;

    /// <summary>
    /// The call form of the group adapter the agent's group reads use.
    /// </summary>
    public partial class GroupEntityAdapter
    {
        /// <summary>The entity of a group read from Google.</summary>
        public IConnectorEntity ToEntity(Group group)
        {
            return Transform(group);
        }
    }
}
