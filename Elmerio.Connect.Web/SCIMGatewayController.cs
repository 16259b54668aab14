/*
 * Runs a two-step flow for creating or editing a SCIM gateway, plus a read-only display. Edit
 * loads the stored gateway and the adapter list and renders the SelectAdapters page.
 * SubmitSelectedAdapter takes the chosen adapters and renders the CreateOrEdit page, filled from
 * the stored configuration when editing or from a default address and audience when creating.
 * CreateOrEdit turns the posted form into a SCIMGatewayApiInformation, drops empty mappings,
 * updates or adds the gateway and then redirects to it. Populate fetches the adapter schema fields
 * and the SCIM field lists again for every render, including after validation or remote failures.
 */
#region Imports

using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Web.Mvc;
using Elmerio.Connect.Web.Client;
using Elmerio.Connect.Web.Entity.RelationshipHandlers;
using Elmerio.Connect.Web.Extensions.SiteMap;
using ZenmeDor;
using ZenmeDor.Web;
using Elmerio.Product.IdentityBroker;

#endregion

namespace Elmerio.Connect.Web
{
    /// <summary>
    ///     SCIM gateway controller. This type supports the product infrastructure and is not intended to be used
    ///     directly from your code.
    /// </summary>
    public partial class SCIMGatewayController : GatewayControllerBase
    {
        /// <summary>
        /// Route-value key that the DynamicValueMapping attributes bind to GatewayDetails.Id.
        /// </summary>
        public const string DynamicGatewayIdKey = "GatewayId";
        /// <summary>
        /// Address filled into the form when a new gateway is created in SubmitSelectedAdapter.
        /// </summary>
        private const string DefaultIpAddress = "http://localhost:59988/";
        private const string DefaultAudience = "00000002-0000-0000-c000-000000000000";

        /// <summary>
        /// Each access builds a new ProfiledAdapterClient around an AdapterClient for ApiAddress,
        /// so Populate may create two of them in one call.
        /// </summary>
        IAdapterClient AdapterClient => new ProfiledAdapterClient(new AdapterClient(ApiAddress));

        #region CRUD

        /// <summary>
        ///     Edit gateway using the specified paramters.
        /// </summary>
        /// <param name="editInformation"> The type specific information. </param>
        /// <returns> Return the result of operation. </returns>
        public override async Task<ActionResult> Edit(EditGatewayInformation editInformation)
        {
            var configuration = await GatewayClient.GetSCIMGatewayAsync(editInformation.GatewayId)
                .ConfigureAwait(false);

            var view = new SelectAdapterSCIMGatewayAgentViewInformation();
            // Maps adapter names to ids and includes a "[Not configured]" entry for Guid.Empty.
            var adapters = await GetAvailableAdapters().ConfigureAwait(false);

            view.Address = configuration.Extended.Address;
            view.Audience = configuration.Extended.Audience;
            view.Tenant = configuration.Extended.Tenant;
            // A gateway with no user or group mappings stored gets Guid.Empty, which selects the
            // "[Not configured]" entry in the adapter list.
            view.UserAdapterId = configuration.Extended.UsersMappings?.AdapterId ?? Guid.Empty;
            view.GroupAdapterId = configuration.Extended.GroupsMappings?.AdapterId ?? Guid.Empty;
            view.Adapters = adapters;
            view.EditMode = true;
            // EditMode is set on GatewayDetails as well, because SubmitSelectedAdapter chooses its
            // branch from GatewayDetails.EditMode rather than from the view's own flag.
            view.GatewayDetails = new GatewayDetailsViewInformation { Id = editInformation.GatewayId, DisplayName = configuration.DisplayName, Comment = configuration.Comment, Type = "Elmerio.Gateway.SCIM", EditMode = true };

            return View("SelectAdapters", view);
        }

        #endregion

        #region Operations

        /// <summary>
        ///     Submit adapter selection.
        /// </summary>
        /// <param name="incomingViewInformation"> The incoming view information. </param>
        /// <returns> Return the result of operation. </returns>
        [HttpPost]
        [ElmerioSiteNode("SCIMGatewaySubmitSelectedAdapter", typeof (IdentityBrokerSiteMapResources), "GatewaysIndex")]
        [DynamicValueMapping(DynamicGatewayIdKey, "GatewayDetails.Id")]
        [ElmerioAuthorize(ElmerioRoles.EditorRights)]
        public Task<ActionResult> SubmitSelectedAdapter(SelectAdapterSCIMGatewayAgentViewInformation incomingViewInformation)
        {
            if (incomingViewInformation.GatewayDetails.EditMode)
            {
                return HandleRemoteException(async client =>
                {
                    // The stored configuration is reloaded through the client that
                    // HandleRemoteException supplies.
                    var information = await RetrieveConfiguration(client, incomingViewInformation.GatewayDetails.Id);

                    var editViewInformation = new SCIMGatewayAgentViewInformation();
                    // This runs before PopulateConfiguration so that Populate fetches schema
                    // fields for the newly chosen adapter ids. PopulateConfiguration then
                    // overwrites address, audience, tenant and adapter ids with the stored values.
                    MapViewInformation(incomingViewInformation, editViewInformation);
                    await PopulateConfiguration(information, editViewInformation);
                    // The adapters chosen on the selection page replace the stored ones.
                    editViewInformation.UserAdapterId = incomingViewInformation.UserAdapterId;
                    editViewInformation.GroupAdapterId = incomingViewInformation.GroupAdapterId;

                    return View("CreateOrEdit", editViewInformation);
                });
            }

            // Create path: there is no stored gateway yet, so the defaults are used and Tenant
            // stays null.
            var viewInformation = new SCIMGatewayAgentViewInformation();
            MapViewInformation(incomingViewInformation, viewInformation);
            // The default configuration has no mappings, so PopulateConfiguration keeps the
            // submitted adapter ids and assigns empty mapping dictionaries.
            return PopulateConfiguration(new SCIMGatewayExtendedInformation
            {
                Address = DefaultIpAddress,
                Audience = DefaultAudience
            }, viewInformation).ContinueWith(t => (ActionResult) View("CreateOrEdit", viewInformation));
        }

        /// <summary>
        ///     Displays detailed information about the specified gateway.
        /// </summary>
        /// <param name="displayInformation"> The display information. </param>
        /// <returns>
        ///     A task returning the rendered partial view.
        /// </returns>
        [HandleErrorPartialView]
        public override async Task<PartialViewResult> Display(DisplayGatewayInformation displayInformation)
        {
            // The stored gateway's display name and comment go into the details block, and its
            // extended settings go through PopulateConfiguration.
            var gateway = await GatewayClient.GetSCIMGatewayAsync(displayInformation.GatewayId);

            var viewInformation = new SCIMGatewayAgentViewInformation
            {
                GatewayDetails = new GatewayDetailsViewInformation
                {
                    Id = displayInformation.GatewayId,
                    DisplayName = gateway.DisplayName,
                    Type = "Elmerio.Gateway.SCIM",
                    Comment = gateway.Comment
                }
            };

            // Populate runs while the view's adapter ids are still Guid.Empty, so the adapter
            // field arrays come back empty. Only after that are the stored ids copied in.
            await PopulateConfiguration(gateway.Extended, viewInformation);

            return PartialView("Display", viewInformation);
        }

        /// <summary>
        ///     Commit add or edit.
        /// </summary>
        /// <param name="incomingViewInformation"> The incoming view information. </param>
        /// <returns> Return the result of operation. </returns>
        [HttpPost]
        [ElmerioSiteNode("SCIMGatewayControllerCreateOrEdit", typeof (IdentityBrokerSiteMapResources), "GatewaysIndex")]
        [DynamicValueMapping(DynamicGatewayIdKey, "GatewayDetails.Id")]
        [ElmerioAuthorize(ElmerioRoles.EditorRights)]
        public async Task<ActionResult> CreateOrEdit(SCIMGatewayAgentViewInformation incomingViewInformation)
        {
            // On a validation failure the field lists are fetched again so that the redisplayed
            // form can render its mapping choices.
            if (!ModelState.IsValid)
            {
                await Populate(incomingViewInformation);
                return View("CreateOrEdit", incomingViewInformation);
            }

            var configuration = new SCIMGatewayApiInformation
            {
                DisplayName = incomingViewInformation.GatewayDetails.DisplayName,
                Comment = incomingViewInformation.GatewayDetails.Comment,
                Extended = new SCIMGatewayExtendedInformation
                {
                    Address = incomingViewInformation.Address,
                    Audience = incomingViewInformation.Audience,
                    Tenant = incomingViewInformation.Tenant,                    
                    UserIdLookupField = string.IsNullOrEmpty(incomingViewInformation.UserIdLookupField) ? null : incomingViewInformation.UserIdLookupField,
                    UsersMappings = new SCIMGatewayMappingExtendedInformation
                    {
                        AdapterId = incomingViewInformation.UserAdapterId,
                        Mappings = incomingViewInformation.UserMappings ?? new Dictionary<string, string>()
                    },
                    GroupsMappings = new SCIMGatewayMappingExtendedInformation
                    {
                        AdapterId = incomingViewInformation.GroupAdapterId,
                        Mappings = incomingViewInformation.GroupMappings ?? new Dictionary<string, string>()
                    }
                }
            };

            // Drops mapping rows that the user left blank before the configuration is sent.
            SanitizeMappings(configuration.Extended.UsersMappings.Mappings);
            SanitizeMappings(configuration.Extended.GroupsMappings.Mappings);

            Guid gatewayId;
            // Here the choice is made from the view's root EditMode, not from
            // GatewayDetails.EditMode.
            if (incomingViewInformation.EditMode)
            {
                gatewayId = incomingViewInformation.GatewayDetails.Id;
                // This HandleRemoteException overload yields an exception object; a non-null
                // result sends the user back to the form with freshly populated lists.
                var exception = await HandleRemoteException(() => GatewayClient.UpdateSCIMGatewayAsync(gatewayId, configuration));

                if (exception != null)
                {
                    await Populate(incomingViewInformation);
                    return View("CreateOrEdit", incomingViewInformation);
                }
            }
            else
            {
                // Add returns the new gateway's id. Guid.Empty is treated as a failed add, and the
                // form is shown again.
                if ((gatewayId = await HandleRemoteException(() => GatewayClient.AddSCIMGatewayAsync(configuration))) == Guid.Empty)
                {
                    await Populate(incomingViewInformation);
                    return View("CreateOrEdit", incomingViewInformation);
                }
            }

            // Both edit and create end here with the id of the saved gateway.
            return GoToGateway(gatewayId);
        }

        /// <summary>
        /// Keys are collected into an array first, because removing entries from a Dictionary while
        /// enumerating it throws. Example: {"userName":"mail","title":""} becomes
        /// {"userName":"mail"}.
        /// </summary>
        private void SanitizeMappings(IDictionary<string, string> mappings)
        {
            // Remove all entries from the mappings that do not have a value.
            var removeKeys = mappings.Where(mapping => string.IsNullOrEmpty(mapping.Value)).Select(mapping => mapping.Key)
                .ToArray();
            foreach (var key in removeKeys)
            {
                mappings.Remove(key);
            }
        }

        private async Task PopulateConfiguration(SCIMGatewayExtendedInformation configuration, SCIMGatewayAgentViewInformation incomingViewInformation)
        {
            // Populate runs first, using whatever adapter ids the view holds at this point, before
            // any stored ids are copied in.
            await Populate(incomingViewInformation);

            incomingViewInformation.Address = configuration.Address;
            incomingViewInformation.Audience = configuration.Audience;
            incomingViewInformation.Tenant = configuration.Tenant;
            incomingViewInformation.UserIdLookupField = configuration.UserIdLookupField;
            // If the configuration has no user mappings block, the view keeps its current adapter
            // id. Missing mappings become an empty dictionary.
            incomingViewInformation.UserAdapterId = configuration.UsersMappings?.AdapterId ?? incomingViewInformation.UserAdapterId;
            incomingViewInformation.UserMappings = configuration.UsersMappings?.Mappings ?? new Dictionary<string, string>();
            incomingViewInformation.GroupAdapterId = configuration.GroupsMappings?.AdapterId ?? incomingViewInformation.GroupAdapterId;
            incomingViewInformation.GroupMappings = configuration.GroupsMappings?.Mappings ?? new Dictionary<string, string>();
        }

        private async Task Populate(SCIMGatewayAgentViewInformation incomingViewInformation)
        {
            // Guid.Empty skips the remote call and gives an empty array. Otherwise the list is the
            // field names from the adapter's schema configurations.
            incomingViewInformation.UserAdapterFields = incomingViewInformation.UserAdapterId == Guid.Empty
                ? new string[0]
                : (await AdapterClient.GetAdapterSchemaConfigurationAsync(incomingViewInformation.UserAdapterId).ConfigureAwait(false))
                .Configurations.Values.Select(field => field.FieldName.ToString()).ToArray();
            incomingViewInformation.GroupAdapterFields = incomingViewInformation.GroupAdapterId == Guid.Empty
                ? new string[0]
                : (await AdapterClient.GetAdapterSchemaConfigurationAsync(incomingViewInformation.GroupAdapterId).ConfigureAwait(false))
                .Configurations.Values.Select(field => field.FieldName.ToString()).ToArray();
            // SCIM-side field names for users and groups, fetched on every call whatever adapter
            // is selected.
            incomingViewInformation.UserScimFields = (await GatewayClient.GetSCIMUserFieldsAsync().ConfigureAwait(false)).ToArray();
            incomingViewInformation.GroupScimFields = (await GatewayClient.GetSCIMGroupFieldsAsync().ConfigureAwait(false)).ToArray();
        }

        /// <summary>
        /// Copies only the fields the selection page posts: address, audience, tenant and the two
        /// adapter ids.
        /// </summary>
        private static void MapViewInformation(SelectAdapterSCIMGatewayAgentViewInformation incomingViewInformation,
            SCIMGatewayAgentViewInformation view)
        {
            view.Address = incomingViewInformation.Address;
            view.Audience = incomingViewInformation.Audience;
            view.Tenant = incomingViewInformation.Tenant;
            view.UserAdapterId = incomingViewInformation.UserAdapterId;
            view.GroupAdapterId = incomingViewInformation.GroupAdapterId;
        }

        /// <summary>
        /// ToDictionary throws on duplicate keys. Two adapters with the same name, or an adapter
        /// named "[Not configured]", make this method fail.
        /// </summary>
        private async Task<Dictionary<string, Guid>> GetAvailableAdapters()
        {
            var availableAdapters = await AdapterClient.GetAllAdaptersAsync().ConfigureAwait(false);
            // Convert into a dictionary.
            var adapters = availableAdapters.Select(adapter => new KeyValuePair<string, Guid>(adapter.AdapterName, adapter.AdapterId))
                .Concat(new[] { new KeyValuePair<string, Guid>("[Not configured]", Guid.Empty) })
                .ToDictionary(adapter => adapter.Key, adapter => adapter.Value);
            return adapters;
        }

        /// <summary>
        /// Static, and it uses the client passed in, so it serves the HandleRemoteException
        /// callback in SubmitSelectedAdapter.
        /// </summary>
        private static async Task<SCIMGatewayExtendedInformation> RetrieveConfiguration(IGatewayClient client, Guid gatewayId)
        {
            var gateway = await client.GetSCIMGatewayAsync(gatewayId).ConfigureAwait(false);
            return gateway.Extended;
        }

        #endregion
    }
}
