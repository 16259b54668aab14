namespace Elmerio.Product.IdentityBroker
{
    using Google.Apis.Admin.Directory.directory_v1.Data;

    /// <summary>
    /// The call forms of the user mapper the agent's user jobs use.
    /// </summary>
    public partial class UserEntityMapper
    {
        /// <summary>
        /// The user to send for an entity.
        /// </summary>
        public User Transform(IConnectorEntity entity)
        {
            return MapEntity(entity);
        }

        /// <summary>
        /// The entity of a user Google returned.
        /// </summary>
        public IConnectorEntity ChangeType(User user)
        {
            return new UserEntityAdapter(_Schema).Transform(user);
        }

        /// <summary>
        /// The field that holds the user's external ids as Google sent them.
        /// </summary>
        public EntityInformationField ExternalIdsField
        {
            get { return new EntityInformationField(GoogleUserFields.ExternalIdsField); }
        }
    }
}
