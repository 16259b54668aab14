namespace Elmerio.Connectors
{
    using Elmerio.Product.IdentityBroker;

    /// <summary>
    /// The save of <see cref="WSS3Connector"/>, which its batch save calls for each entity.
    /// </summary>
    public partial class WSS3Connector
    {
        /// <summary>
        /// Save a single entity into the data store: the profile is added, or updated when its login exists.
        /// </summary>
        /// <param name="entity">Entity to save. Not null.</param>
        public void SaveEntity(IConnectorEntity entity)
        {
            var communicator = GetCommunicator();
            communicator.SaveProfile(_EntityToProfileTwoWayAdapter.Transform(entity));
        }
    }
}
