namespace Elmerio.Connect.Web
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;
    using Elmerio.Connect.Web.Client;
    using ZenmeDor;
    using ZenmeDor.Api;
    using ZenmeDor.Collections;
    using ZenmeDor.Value;
    using ZenmeDor.Web;
    using Elmerio.Product.IdentityBroker;
    using Elmerio.Product.Plus;
    using ValueType = ZenmeDor.ValueType;

    /// <summary>
    /// Defines the base controller for Controllers associated with Plus management.
    /// </summary>
    public abstract class PlusControllerBase : PlugInControllerBase
    {
        /// <summary>
        /// Gets the PlusBranding Instance.
        /// </summary>
        public IPlusBranding PlusBranding => Elmerio.Product.Plus.PlusBranding.Instance;

        /// <summary>
        /// Gets the AdapterClient instance.
        /// </summary>
        public static IAdapterClient AdapterClient => new ProfiledAdapterClient(new AdapterClient(ApiAddress));

        /// <summary>
        /// Gets the EntityClient instance.
        /// </summary>
        public static IEntityClient EntityClient => new ProfiledEntityClient(new EntityClient(ApiAddress));

        /// <summary>
        /// Gets the ChangeTrackingClient instance.
        /// </summary>
        public static IChangeTrackingClient ChangeTrackingClient => new ProfiledChangeTrackingClient(new ChangeTrackingClient(ApiAddress));

        /// <summary>
        /// Gets the ConnectorClient instance.
        /// </summary>
        public static IConnectorClient ConnectorClient => new ProfiledConnectorClient(new ConnectorClient(ApiAddress));

        /// <summary>
        /// Gets the LinkClient instance.
        /// </summary>
        public static ILinkClient LinkClient => new ProfiledLinkClient(new LinkClient(ApiAddress));

        /// <summary>
        /// Gets the LinkEntityClient instance.
        /// </summary>
        public static ILinkEntityClient LinkEntityClient => new ProfiledLinkEntityClient(new LinkEntityClient(ApiAddress));

        /// <summary>
        /// Gets the LinkStatisticsClient instance.
        /// </summary>
        public static ILinkStatisticsClient LinkStatisticsClient => new ProfiledLinkStatisticsClient(new LinkStatisticsClient(ApiAddress));

        /// <summary>
        /// Gets the Locker instance.
        /// </summary>
        public static ILockerClient LockerClient => new ProfiledLockerClient(new LockerClient(ApiAddress));

        /// <summary>
        /// Gets the LockerEntityClient instance.
        /// </summary>
        public static ILockerEntityClient LockerEntityClient => new ProfiledLockerEntityClient(new LockerEntityClient(ApiAddress));

        /// <summary>
        /// Gets the LockerStatisticsClient instance.
        /// </summary>
        public static ILockerStatisticsClient LockerStatisticsClient => new ProfiledLockerStatisticsClient(new LockerStatisticsClient(ApiAddress));

        /// <summary>
        /// Gets the ProvisioningClient instance.
        /// </summary>
        public static IProvisioningClient ProvisioningClient => new ProfiledProvisioningClient(new ProvisioningClient(ApiAddress));

        /// <summary>
        /// Retrieves the adapter schema configuration as a dictionary that is keyed by the field index.
        /// </summary>
        /// <param name="adapterId">Contains the adapter identifier.</param>
        /// <returns>Returns the adapter schema configurations keyed by index.</returns>
        protected IDictionary<Guid, EntitySchemaFieldDefinitionConfiguration> GetAdapterSchemaConfigurationsDictionary(Guid adapterId)
        {
            // A failure here, a remote fault, a null result or a wrapped AggregateException from
            // .Result, yields an empty map, so callers cannot tell "no fields" from "call failed".
            try
            {
                // The returned Configurations object is passed out as it is, without being
                // rebuilt.
                var schemaConfiguration = AdapterClient.GetAdapterSchemaConfigurationAsync(adapterId).Result.Configurations;
                return schemaConfiguration;
            }
            catch (Exception)
            {
                return new Dictionary<Guid, EntitySchemaFieldDefinitionConfiguration>();
            }
        }

        /// <summary>
        /// Retrieves the adapter schema value types as a dictionary that is keyed by a record grouped name value collection key.
        /// </summary>
        /// <param name="adapterId">Contains the adapter identifier.</param>
        /// <returns>Returns the adapter schema configurations keyed by index.</returns>
        protected IDictionary<GroupedNameValueCollectionKey, ValueType> GetAdapterSchemaValueTypeDictionary(Guid adapterId)
        {
            // Any exception, including a duplicate key inside ToDictionary, falls back to an empty
            // map.
            try
            {
                // The remote pairs are copied into a new dictionary keyed by the same
                // GroupedNameValueCollectionKey.
                IDictionary<GroupedNameValueCollectionKey, ValueType> schemaFieldTypes = AdapterClient.GetAdapterSchemaTypesAsync(adapterId).Result.ToDictionary(pair => pair.Key, pair => pair.Value);
                return schemaFieldTypes;
            }
            catch (Exception)
            {
                return new Dictionary<GroupedNameValueCollectionKey, ValueType>();
            }
        }

        /// <summary>
        /// Retrieves the locker schema configuration as a dictionary that is keyed by the field index.
        /// </summary>
        /// <param name="lockerId">Contains the locker identifier.</param>
        /// <returns>Returns the locker schema configurations keyed by index.</returns>
        protected IDictionary<Guid, EntitySchemaFieldDefinitionConfiguration> GetLockerSchemaConfigurationsDictionary(Guid lockerId)
        {
            // Failures return an empty map. A null SchemaConfiguration also lands here as a
            // NullReferenceException.
            try
            {
                // Reads the schema through the locker's full configuration, not through a
                // dedicated schema call.
                var schemaConfiguration = LockerClient.GetLockerConfigurationAsync(lockerId).Result.SchemaConfiguration.Configurations;
                return schemaConfiguration;
            }
            catch (Exception)
            {
                return new Dictionary<Guid, EntitySchemaFieldDefinitionConfiguration>();
            }
        }

        /// <summary>
        /// Retrieves the locker schema value types as a dictionary that is keyed by a record grouped name value collection key.
        /// </summary>
        /// <param name="lockerId">Contains the locker identifier.</param>
        /// <returns>Returns the locker schema configurations keyed by index.</returns>
        protected IDictionary<AdapterEntityValueCollectionKey, ValueType> GetLockerSchemaValueTypeDictionary(Guid lockerId)
        {
            // Same fallback rule: any failure gives an empty map.
            try
            {
                // Each remote key is wrapped in a new AdapterEntityValueCollectionKey. If two
                // wrapped keys compare equal, ToDictionary throws and the result is empty.
                IDictionary<AdapterEntityValueCollectionKey, ValueType> schemaFieldTypes = LockerClient.GetLockerSchemaTypesAsync(lockerId).Result.ToDictionary(pair => new AdapterEntityValueCollectionKey(pair.Key), pair => pair.Value);
                return schemaFieldTypes;
            }
            catch (Exception)
            {
                return new Dictionary<AdapterEntityValueCollectionKey, ValueType>();
            }
        }
    }
}
