/*
 * Gives SharePoint profile connectors their shared identity and conversion state. The constructor
 * rejects a null schema, group or context factory, stores them with the id and name, and creates
 * three value adapters. Derived connectors use these adapters to move between distinguished names,
 * account names and user profile names. Key is read through Schema on each call, so it relies on
 * the non-null schema the constructor stored.
 */
using System;
using ZenmeDor;
using Elmerio.Repository;

namespace Elmerio.Connectors {
    public abstract class SharePointProfileConnectorBase {
        /// <summary>
        /// Kept as a pair of protected constants so derived connectors can swap the full-width
        /// ampersand for the standard one.
        /// </summary>
        protected const string WideAmpersandSymbol = "＆";
        protected const string StandardAmpersandSymbol = "&";
        protected const string LastChangeTokenName = "lastChangeToken";

        /// <summary>
        /// Set to a DistinguishedNameToUserProfileValueAdapter. It maps CN to the network user
        /// name, DC to the domain and OU to the profile user name; if a kind repeats, its last
        /// component wins.
        /// </summary>
        protected IValueAdapter<IUserProfileName, DistinguishedName> ReferenceValueToUserProfileNameAdapter { get; private set; }
        protected UserProfileNameToStringAdapter UserProfileToNameAdapter { get; private set; }
        protected IValueAdapter<DistinguishedName, string> AccountNameToDistinguishedNameAdapter { get; private set; }

        /// <summary>
        /// connectorId and name are not checked, so an empty Guid or a null name is stored as
        /// given.
        /// </summary>
        protected SharePointProfileConnectorBase(Guid connectorId, IEntitySchema schema, string name, IConnectorGroup connectorGroup, IConnectorEntityPartitionContextFactory contextFactory) {

            if (schema == null) {
                throw new ArgumentNullException("schema");
            }

            if (connectorGroup == null) {
                throw new ArgumentNullException("connectorGroup");
            }

            if (contextFactory == null) {
                throw new ArgumentNullException("contextFactory");
            }

            ConnectorId = connectorId;
            Schema = schema;
            Name = name;
            ContextFactory = contextFactory;
            ConnectorGroup = connectorGroup;

            ReferenceValueToUserProfileNameAdapter = new DistinguishedNameToUserProfileValueAdapter();
            UserProfileToNameAdapter = new UserProfileNameToStringAdapter();
            AccountNameToDistinguishedNameAdapter = new AccountNameToDistinguishedNameAdapter();

        }

        protected IConnectorEntityPartitionContextFactory ContextFactory { get; private set; }

        #region IMultiKeyedConnector Members

        /// <see cref="IMultiKeyedConnector.Id" />
        public Guid ConnectorId { get; private set; }

        /// <see cref="IMultiKeyedConnector.Schema" />
        public IEntitySchema Schema { get; private set; }

        /// <see cref="IMultiKeyedConnector.SupportsTransactions" />
        public bool SupportsTransactions {
            // Fixed at false; the getter is not virtual.
            get { return false; }
        }

        /// <see cref="IMultiKeyedConnector.ConnectorName" />
        public string Name { get; private set; }

        /// <see cref="IMultiKeyedConnector.ConnectorGroup" />
        public IConnectorGroup ConnectorGroup { get; private set; }

        /// <see cref="IEntityKeyStringSchema.Key"/>
        public IMultiKey<GroupedNameValueCollectionKey> Key { get { return Schema.SchemaKey; } }

        /// <summary>
        /// Needed to implement IConnectorResponder
        /// </summary>
        public void Dispose() {
        }
        #endregion
    }
}
