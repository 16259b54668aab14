namespace Elmerio.Connectors
{
	using System;
	using System.Collections.Generic;
	using System.Linq;

	using Elmerio.Communicators;
	using ZenmeDor;
	using Elmerio.Product.IdentityBroker;

	/// <summary>
	/// Connector providing access to WSS3 "Profiles" web service.
	/// </summary>
	public partial class WSS3Connector : IMultiKeyedReadingWritingAndDeletingConnector
	{
		private readonly IWSS3CommunicatorFactoryInformation _CommunicatorFactoryInformation;

		private readonly IConnectorEntityPartitionContextFactory _ContextFactory;

		private readonly ConnectorEntityToWSS3BasicProfileTwoWayAdapter _EntityToProfileTwoWayAdapter;

		/// <summary>
		/// Initializes a new instance of the <see cref="WSS3Connector"/> class.
		/// </summary>
		/// <param name="connectorId">Identifier for this connector. Should be unique for all configured connectors.</param>
		/// <param name="schema">Entity schema describing entity access methods and contained fields.</param>
		/// <param name="name">Name given for this connector instance.</param>
		/// <param name="connectorGroup">Connector group to which this connector should be assigned. Overrides any connector group determined elsewhere. Not null.</param>
		/// <param name="communicatorFactoryInformation">Configuration information needed to construct communicators for this connector.</param>
		/// <param name="contextFactory">Repository query context factory.</param>
		/// <exception cref="ArgumentNullException">One or more required arguments is null.</exception>
		public WSS3Connector(Guid connectorId, IEntitySchema schema, string name, IConnectorGroup connectorGroup, IWSS3CommunicatorFactoryInformation communicatorFactoryInformation, IConnectorEntityPartitionContextFactory contextFactory)
		{
			if (schema == null)
			{
				throw new ArgumentNullException("schema");
			}

			if (connectorGroup == null)
			{
				throw new ArgumentNullException("connectorGroup");
			}

			if (communicatorFactoryInformation == null)
			{
				throw new ArgumentNullException("communicatorFactoryInformation");
			}

			if (contextFactory == null)
			{
				throw new ArgumentNullException("contextFactory");
			}

			ConnectorId = connectorId;
			Schema = schema;
			Name = name;
			_CommunicatorFactoryInformation = communicatorFactoryInformation;
			_ContextFactory = contextFactory;
			ConnectorGroup = connectorGroup;

			// The entity and profile adapter is stateless from this class's view and is shared by
			// all reads.
			_EntityToProfileTwoWayAdapter = new ConnectorEntityToWSS3BasicProfileTwoWayAdapter();
		}

		/// <summary>
		/// Gets a communicator instance configured for this connector.
		/// </summary>
		/// <returns>Communicator property.</returns>
		private IWSS3Communicator GetCommunicator()
		{
			// A new communicator is built on every operation from the stored configuration;
			// nothing is cached or disposed by this class.
			var communicatorFactory = new WSS3CommunicatorFactory();
			var communicator = communicatorFactory.CreateComponent(_CommunicatorFactoryInformation);

			return communicator;
		}

		#region IMultiKeyedDeletingConnector Members

		/// <summary>
		/// Delete a single entity from the connector data store.
		/// </summary>
		/// <param name="entityId">Key to identify the entity to delete. Not null.</param>
		public void DeleteEntity(MultiKeyValue entityId)
		{
			var communicator = GetCommunicator();
			// Only the first key value is used as the profile login name; any other parts of a
			// multi-part key are ignored.
			communicator.DeleteProfile(entityId.KeyValues[0].ToString());
		}

		/// <summary>
		/// Delete a batch of entities from the connector data store.
		/// </summary>
		/// <param name="entityIds">Collection of entity keys, identifying entities to delete. Not null.</param>
		public void DeleteEntities(IEnumerable<MultiKeyValue> entityIds)
		{
			// Deletes run one profile at a time; a failure stops the loop and leaves earlier
			// deletions in place, as there are no transactions.
			entityIds.Visit(DeleteEntity);
		}

		#endregion

		#region IMultiKeyedConnector Members

		/// <summary>
		/// Delete all data from the connector data store.
		/// </summary>
		public void DeleteAllEntities()
		{
			var communicator = GetCommunicator();
			communicator.DeleteAllProfiles();
		}

		#endregion

		#region IConnectorBase<GroupedNameValueCollectionKey> Members

		/// <summary>
		/// Gets unique identifier for this connector instance.
		/// </summary>
		/// <value>The connector id.</value>
		public Guid ConnectorId { get; private set; }

		/// <summary>
		/// Gets entity schema describing entity access methods and contained fields.
		/// </summary>
		/// <value>Entity schema.</value>
		public IEntitySchema Schema { get; private set; }

		/// <summary>
		/// Gets a value indicating whether connectors supports transactions.
		/// </summary>
		/// <value>True if transactions are supported.</value>
		public bool SupportsTransactions
		{
			get
			{
				return false;
			}
		}

		/// <summary>
		/// Gets name given for this connector instance.
		/// </summary>
		/// <value>Connector instance name.</value>
		public string Name { get; private set; }

		/// <summary>
		/// Gets connector group to which this connector should be assigned.
		/// </summary>
		/// <value>Not null.</value>
		/// <remarks>
		/// This always reports the connector group provided during construction.
		/// </remarks>
		public IConnectorGroup ConnectorGroup { get; private set; }

		/// <summary>
		/// Gets entity attribute identifier.
		/// </summary>
		/// <value>Not null.</value>
		public IMultiKey<GroupedNameValueCollectionKey> Key
		{
			get
			{
				return Schema.SchemaKey;
			}
		}

		#endregion

		#region IMultiKeyedWritingConnector Members

		/// <summary>
		/// Save a batch of entities into the data store.
		/// </summary>
		/// <param name="entities">Entities to save</param>
		public void SaveEntities(IEnumerable<IConnectorEntity> entities)
		{
			// Each entity is saved separately, so a failure part way leaves the earlier saves
			// written.
			entities.Visit(SaveEntity);
		}

		#endregion

		#region IMultiKeyedReadingConnector Members

		/// <summary>
		/// Retrieve a single entity from the connector data store.
		/// </summary>
		/// <param name="entityId">Key to identify the entity to retrieve. Not null.</param>
		/// <returns>Retrieved entity, or null if no entity exists with the specified key.</returns>
		public IConnectorEntity GetEntity(MultiKeyValue entityId)
		{
			// Returns null when the store has no profile for the key, because the batch read
			// simply omits it.
			var entity = GetEntities(new[] { entityId }).FirstOrDefault();

			return entity;
		}

		/// <summary>
		/// Retrieve a batch of entities from the connector data store.
		/// </summary>
		/// <param name="entityIds">Entity keys. Key of each returned entity will correspond to a <see cref="IEntityAnchorValue"/> among this collection of keys. Not null.</param>
		/// <returns><para>Collection of entities returned by the data store.</para><para>The count of returned entities will be less than or equal to the count of specified <paramref name="entityIds"/>. Any keys for which no entity exists in the data store will simply be not included in the returned collection of entities.</para></returns>
		public IEnumerable<IConnectorEntity> GetEntities(IEnumerable<MultiKeyValue> entityIds)
		{
			var communicator = GetCommunicator();
			// Profiles are looked up by login name taken from the first key value of each id.
			var profilesReturned = communicator.GetProfilesByLoginName(entityIds.Select((id) => id.KeyValues[0].ToString()));

			// The result is lazy; profiles are only transformed when the caller enumerates it.
			return profilesReturned.Select((profile) => _EntityToProfileTwoWayAdapter.Transform(profile));
		}

		#endregion

		#region IKeyedReadingConnectorBase<MultiKeyValue,IConnectorEntity,GroupedNameValueCollectionKey> Members

		/// <summary>
		/// Retrieve all entities from the connector data store.
		/// </summary>
		/// <param name="storedValueState">State information stored in the source engine entity data on the last run, or a newly constructed state container if this is the first run.</param>
		/// <returns>All entities from the data store.</returns>
		public IEnumerable<IConnectorEntity> GetAllEntities(IStoredValueCollection storedValueState)
		{
			var communicator = GetCommunicator();
			var profiles = communicator.GetAllProfiles();
			// The state collection is not read or updated, so every call returns the full set of
			// profiles.
			var entities = profiles.Select(_EntityToProfileTwoWayAdapter.Transform);

			return entities;
		}

		#endregion

		#region IDisposable Members

		/// <summary>
		/// Dispose this connector, releasing resources.
		/// </summary>
		public void Dispose()
		{
		}

		#endregion
	}
}
