namespace Elmerio.Connectors
{
	using System;
	using System.Collections.Generic;
	using System.Linq;

	using Elmerio.Communicators;
	using ZenmeDor;
	using Elmerio.Repository;

	/// <summary>
	/// Base class for connectors providing access to SharePoint 2010 user profiles.
	/// </summary>
	public abstract class SharePointUserProfileConnectorBase : SharePointProfileConnectorBase, IMultiKeyedPollingWritingAndDeletingConnector, IMultiKeyedModifyAnchorConnector
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="SharePointUserProfileConnectorBase"/> class.
		/// </summary>
		/// <param name="connectorId">Identifier for this connector. Should be unique for all configured connectors.</param>
		/// <param name="schema">Entity schema describing entity access methods and contained fields.</param>
		/// <param name="name">Name given for this connector instance.</param>
		/// <param name="connectorGroup">Connector group.</param>
		/// <param name="contextFactory">Repository query context factory.</param>
		/// <exception cref="ArgumentNullException">One or more required arguments is null.</exception>
		protected SharePointUserProfileConnectorBase(Guid connectorId, IEntitySchema schema, string name, IConnectorGroup connectorGroup, IConnectorEntityPartitionContextFactory contextFactory) : base(connectorId, schema, name, connectorGroup, contextFactory)
		{
		}

		/// <summary>
		/// Update the key of an existing user profile.
		/// </summary>
		/// <param name="oldKey">Current identifier of the profile to using its current AccountName. Not null.</param>
		/// <param name="newKey">New identifier to assign to profile using its new AccountName. Not null.</param>
		/// <exception cref="ArgumentNullException">One or more parameters is null.</exception>
		public abstract void ModifyAnchor(MultiKeyValue oldKey, MultiKeyValue newKey);

		#region IMultiKeyedDeletingConnector Members

		/// <summary>
		/// Delete a single entity from the connector data store.
		/// </summary>
		/// <param name="entityId">Key to identify the entity to delete. Not null.</param>
		public abstract void DeleteEntity(MultiKeyValue entityId);

		/// <summary>
		/// Delete a batch of entities from the connector data store.
		/// </summary>
		/// <param name="entityIds">Collection of entity keys, identifying entities to delete. Not null.</param>
		public abstract void DeleteEntities(IEnumerable<MultiKeyValue> entityIds);

		#endregion

		#region IMultiKeyedConnector Members

		/// <summary>
		/// Delete all data from the connector data store.
		/// </summary>
		public abstract void DeleteAllEntities();

		#endregion

		#region IOnlinePollingConnectorBase<MultiKeyValue, IConnectorEntity, GroupedNameValueCollectionKey> Members

		/// <summary>
		/// Get entities from the connector data store which have changed since the last retrieval based on a state value exchange.
		/// </summary>
		/// <param name="changeState">State information created by the engine from the previous run, or a newly created collection of stored values for the new run. Not null.</param>
		/// <returns>Keys for all entities which have changed in the data store since the last retrieval.</returns>
		public abstract IEnumerable<MultiKeyValue> PollChanges(IStoredValueCollection changeState);

		#endregion

		#region IMultiKeyedWritingConnector Members

		/// <summary>
		/// Save a single entity into the data store.
		/// </summary>
		/// <param name="entity"> Entity to save.</param>
		public abstract void SaveEntity(IConnectorEntity entity);

		/// <summary>
		/// Save a batch of entities into the data store.
		/// </summary>
		/// <param name="entities">Entities to save</param>
		public abstract void SaveEntities(IEnumerable<IConnectorEntity> entities);
		#endregion

		#region IMultiKeyedReadingConnector Members

		/// <summary>
		/// Retrieve a single entity from the connector data store.
		/// </summary>
		/// <param name="entityId">Key to identify the entity to retrieve. Not null.</param>
		/// <returns>Retrieved entity, or null if no entity exists with the specified key.</returns>
		public abstract IConnectorEntity GetEntity(MultiKeyValue entityId);

		/// <summary>
		/// Retrieve a batch of entities from the connector data store.
		/// </summary>
		/// <param name="entityIds">Entity keys. Key of each returned entity will correspond to a <see cref="IEntityAnchorValue"></see> among this collection of keys. Not null.</param>
		/// <returns>Collection of entities returned by the data store. The count of returned entities will be less than or equal to the count of specified <paramref name="entityIds"></paramref>. Any keys for which no entity exists in the data store will simply be not included in the returned collection of entities.</returns>
		public abstract IEnumerable<IConnectorEntity> GetEntities(IEnumerable<MultiKeyValue> entityIds);

		#endregion

		#region IKeyedReadingConnectorBase<MultiKeyValue, IConnectorEntity, GroupedNameValueCollectionKey> Members

		/// <summary>
		/// Retrieve all entities from the connector data store.
		/// </summary>
		/// <param name="storedValueState">State information stored in the source engine entity data on the last run, or a newly constructed state container if this is the first run.</param>
		/// <returns>All entities from the data store.</returns>
		public abstract IEnumerable<IConnectorEntity> GetAllEntities(IStoredValueCollection storedValueState);

		#endregion

		/// <summary>
		/// Compile an IdM username from various entity attributes.
		/// </summary>
		/// <param name="connectorEntity">Entity from which to construct the IdM username. Not null.</param>
		/// <returns>Compiled username. Not null or empty.</returns>
		protected IUserProfileName GetUserProfileNameFromEntity(IConnectorEntity connectorEntity)
		{
			// The AccountName attribute must be present as a distinguished name value; when it is
			// absent the default is returned and reading its Value fails.
			var accountNameValue = connectorEntity.GetValueOrDefault<DistinguishedNameValue>((GroupedNameValueCollectionKey)"AccountName");
			var accountNameValueText = accountNameValue.Value;

			// The distinguished name is mapped to a profile name by the adapter from the base
			// class, the same mapping used when converting reference attributes for writing.
			var userAccountName = ReferenceValueToUserProfileNameAdapter.Transform(accountNameValueText);

			return userAccountName;
		}
	}
}
