/*
 * Builds the view model for one adapter from its remoting configuration, adding data fetched
 * through adapter and connector clients. The added data is every connector's display name, the
 * adapter comment, whether the base connector is enabled, and the adapter schema. The calls are
 * awaited one after another. A failure reading the enabled state or the schema becomes a default
 * value, while a failure listing connectors or reading the comment propagates to the caller.
 */
using System.Collections.Generic;
using System.Web.Mvc;
using Elmerio.Connect.Web.Client;
using Elmerio.Connect.Web.Extensions;
using Elmerio.Connect.Web.Transformations.ViewModels;
using ZenmeDor;
using ZenmeDor.Collections;
using ZenmeDor.Web.Schedules;
using ZenmeDor.Web;
using ZenmeDor.Web.SiteMap;
using ZenmeDor.Web.SiteMap.Security;
using ZenmeDor.Web.Validation;
using Elmerio.Product.IdentityBroker;
using ZenmeDor.IO;
using System.Threading.Tasks;
using System;
using System.Linq;

namespace Elmerio.Connect.Web
{
    /// <summary>
    /// Defines a converter from a remote configuration structure to an adapter view information structure.
    /// </summary>
    public class RemotingConfigurationToAdapterViewInformationAdapter : IValueAdapter<Task<AdapterViewInformation>, AdapterRemotingConfigurationInformation>
    {
        /// <summary>
        /// Called on each Transform, so each conversion works with the clients its factory returns
        /// at that time.
        /// </summary>
        private readonly Func<IAdapterClient> _AdapterClientFactory;
        private readonly Func<IConnectorClient> _ConnectorClientFactory;

        /// <summary>
        /// Both factories are required, and a null one fails here instead of later inside
        /// Transform.
        /// </summary>
        public RemotingConfigurationToAdapterViewInformationAdapter(Func<IAdapterClient> adapterClientFactory, Func<IConnectorClient> connectorClientFactory)
        {
            if (adapterClientFactory == null) throw new ArgumentNullException("adapterClientFactory");
            if (connectorClientFactory == null) throw new ArgumentNullException("connectorClientFactory");

            _AdapterClientFactory = adapterClientFactory;
            _ConnectorClientFactory = connectorClientFactory;
        }


        public async Task<AdapterViewInformation> Transform(AdapterRemotingConfigurationInformation sourceValue)
        {
            IAdapterClient adapterClient = _AdapterClientFactory();
            IConnectorClient connectorClient = _ConnectorClientFactory();

            // Materialized once so the connector sequence is enumerated a single time when
            // building the dictionary.
            IEnumerable<BasicConnectorInformation> alt = (await connectorClient.GetAllConnectorsAsync()).ToArray();

            // ToDictionary throws ArgumentException if two connectors share a ConnectorId.
            IDictionary<Guid, string> connectors = alt.ToDictionary(connector => connector.ConnectorId,
                                                                                    connector => connector.DisplayName);

            string comment = (await adapterClient.GetAdapterCommentAsync(sourceValue.AdapterId)).StringValue();

            bool baseConnectorEnabled;
            try
            {
                // Any exception here, such as an unknown base connector, is treated as the
                // connector being disabled.
                baseConnectorEnabled = await connectorClient.GetConnectorEnabledAsync(sourceValue.BaseConnectorId);
            }
            catch
            {
                baseConnectorEnabled = false;
            }

            IEntitySchemaConfiguration adapterSchema;
            try
            {
                adapterSchema = (await adapterClient.GetAdapterSchemaConfigurationAsync(sourceValue.AdapterId)).FromRemoting();
            }
            catch (Exception e)
            {
                // A failed schema read yields an empty schema whose Errors holds the exception
                // message, so the view can still render and show the problem.
                adapterSchema = new EntitySchemaConfiguration
                {
                    Errors = new[] {e.Message}
                };
            }

            // Apart from the fetched values, every field is copied straight from the
            // configuration.
            return new AdapterViewInformation
            {
                AdapterName = sourceValue.AdapterName,
                AdapterId = sourceValue.AdapterId,
                ContainerName = sourceValue.ContainerName,
                BaseConnectorId = sourceValue.BaseConnectorId,
                Connectors = connectors,
                ObjectClass = sourceValue.ObjectClass,
                GroupIds = sourceValue.Groups,
                AdapterComment = comment,
                BaseConnectorEnabled = baseConnectorEnabled,
                BaseConnectorName = sourceValue.BaseConnectorName,
                Enabled = sourceValue.Enabled,
                Inhibited = sourceValue.Inhibited,
                Schema = adapterSchema,
                Template = sourceValue.DistinguishedNameTemplate
            };
        }
    }
}
