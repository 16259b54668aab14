/*
 * Exposes the Connector operations as typed async methods: per-kind connector create and update,
 * lookups, images and display text, timings, schema rows and providers, groups, enabling, clearing
 * and import control. Every operation is a pair. The token-less overload returns the full
 * overload's task called with CancellationToken.None. The full overload builds a fresh dictionary
 * of named arguments for the InvokeAsync of ApiClientBase. The generic InvokeAsync is used where a
 * reply is read, and its type argument fixes the result type; the non-generic one is used
 * otherwise. No state is held beyond the base class.
 */
namespace Elmerio.Connect.Web.Client
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Linq;
    using System.Net.Http;
    using System.Net.Http.Headers;
    using System.Threading;
    using System.Threading.Tasks;
    using ZenmeDor;
    using ZenmeDor.Collections;

    /// <summary>
    /// HTTP/JSON client of the Identity Broker API "Connector" operations: each operation is a POST to
    /// <c>{apiAddress}/api/Connector/{operation}</c> whose body holds the named arguments.
    /// </summary>
    public partial class ConnectorClient : ApiClientBase, IConnectorClient
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ConnectorClient"/> class.
        /// </summary>
        /// <param name="baseUrl">The base address of the Identity Broker API.</param>
        public ConnectorClient(string baseUrl)
            : base(baseUrl, "Connector")
        {
        }

        /// <inheritdoc/>
        public Task<Elmerio.Product.IdentityBroker.CSVConnectorApiInformation> GetCSVConnectorAsync(System.Guid connectorId)
        {
            // Callers that need to supply their own token use the overload below; this one always
            // passes CancellationToken.None.
            return GetCSVConnectorAsync(connectorId, System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public Task<Elmerio.Product.IdentityBroker.CSVConnectorApiInformation> GetCSVConnectorAsync(System.Guid connectorId, System.Threading.CancellationToken cancellationToken)
        {
            // The reply is read as CSVConnectorApiInformation, the same type AddCSVConnector and
            // UpdateCSVConnector send. A fetched value can therefore be edited and passed back to
            // UpdateCSVConnectorAsync with the same connectorId.
            return InvokeAsync<Elmerio.Product.IdentityBroker.CSVConnectorApiInformation>("GetCSVConnector", new System.Collections.Generic.Dictionary<string, object> { { "connectorId", connectorId } }, cancellationToken);
        }

        /// <inheritdoc/>
        public Task<System.Guid> AddCSVConnectorAsync(Elmerio.Product.IdentityBroker.CSVConnectorApiInformation connectorInformation)
        {
            // Returns the task of the full overload unchanged, so its Guid result reaches the
            // caller as is.
            return AddCSVConnectorAsync(connectorInformation, System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public Task<System.Guid> AddCSVConnectorAsync(Elmerio.Product.IdentityBroker.CSVConnectorApiInformation connectorInformation, System.Threading.CancellationToken cancellationToken)
        {
            // Only connectorInformation is sent, with no separate id key, and the reply is read as
            // a Guid through the generic InvokeAsync.
            return InvokeAsync<System.Guid>("AddCSVConnector", new System.Collections.Generic.Dictionary<string, object> { { "connectorInformation", connectorInformation } }, cancellationToken);
        }

        /// <inheritdoc/>
        public Task UpdateCSVConnectorAsync(System.Guid connectorId, Elmerio.Product.IdentityBroker.CSVConnectorApiInformation connectorInformation)
        {
            return UpdateCSVConnectorAsync(connectorId, connectorInformation, System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public Task UpdateCSVConnectorAsync(System.Guid connectorId, Elmerio.Product.IdentityBroker.CSVConnectorApiInformation connectorInformation, System.Threading.CancellationToken cancellationToken)
        {
            // Pairs connectorId with a whole CSVConnectorApiInformation. The non-generic call
            // returns a plain Task, so success shows only as the task completing.
            return InvokeAsync("UpdateCSVConnector", new System.Collections.Generic.Dictionary<string, object> { { "connectorId", connectorId }, { "connectorInformation", connectorInformation } }, cancellationToken);
        }

        /// <inheritdoc/>
        public Task<Elmerio.Product.IdentityBroker.DatabaseConnectorApiInformation> GetDatabaseConnectorAsync(System.Guid connectorId)
        {
            // Same forwarding as every token-less overload: the request is made with
            // CancellationToken.None.
            return GetDatabaseConnectorAsync(connectorId, System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public Task<Elmerio.Product.IdentityBroker.DatabaseConnectorApiInformation> GetDatabaseConnectorAsync(System.Guid connectorId, System.Threading.CancellationToken cancellationToken)
        {
            // Same shape as GetCSVConnector, with the reply read as
            // DatabaseConnectorApiInformation. The operation string is the only other difference,
            // and a typo in it is not caught at compile time.
            return InvokeAsync<Elmerio.Product.IdentityBroker.DatabaseConnectorApiInformation>("GetDatabaseConnector", new System.Collections.Generic.Dictionary<string, object> { { "connectorId", connectorId } }, cancellationToken);
        }

        /// <inheritdoc/>
        public Task<System.Guid> AddDatabaseConnectorAsync(Elmerio.Product.IdentityBroker.DatabaseConnectorApiInformation connectorInformation)
        {
            return AddDatabaseConnectorAsync(connectorInformation, System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public Task<System.Guid> AddDatabaseConnectorAsync(Elmerio.Product.IdentityBroker.DatabaseConnectorApiInformation connectorInformation, System.Threading.CancellationToken cancellationToken)
        {
            // Every connector kind uses the key "connectorInformation". Only the operation name
            // and the static type of the value differ between the Add calls.
            return InvokeAsync<System.Guid>("AddDatabaseConnector", new System.Collections.Generic.Dictionary<string, object> { { "connectorInformation", connectorInformation } }, cancellationToken);
        }

        /// <inheritdoc/>
        public Task UpdateDatabaseConnectorAsync(System.Guid connectorId, Elmerio.Product.IdentityBroker.DatabaseConnectorApiInformation connectorInformation)
        {
            return UpdateDatabaseConnectorAsync(connectorId, connectorInformation, System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public Task UpdateDatabaseConnectorAsync(System.Guid connectorId, Elmerio.Product.IdentityBroker.DatabaseConnectorApiInformation connectorInformation, System.Threading.CancellationToken cancellationToken)
        {
            // The connectorId is boxed into the dictionary as given. Guid.Empty is not rejected
            // here, and no client-side check is made.
            return InvokeAsync("UpdateDatabaseConnector", new System.Collections.Generic.Dictionary<string, object> { { "connectorId", connectorId }, { "connectorInformation", connectorInformation } }, cancellationToken);
        }

        /// <inheritdoc/>
        public Task<Elmerio.Product.IdentityBroker.PowerShellConnectorApiInformation> GetPowerShellConnectorAsync(System.Guid connectorId)
        {
            return GetPowerShellConnectorAsync(connectorId, System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public Task<Elmerio.Product.IdentityBroker.PowerShellConnectorApiInformation> GetPowerShellConnectorAsync(System.Guid connectorId, System.Threading.CancellationToken cancellationToken)
        {
            // The client sends only the id and does not know the connector's kind. Matching the
            // kind to the Get method is therefore left to the caller.
            return InvokeAsync<Elmerio.Product.IdentityBroker.PowerShellConnectorApiInformation>("GetPowerShellConnector", new System.Collections.Generic.Dictionary<string, object> { { "connectorId", connectorId } }, cancellationToken);
        }

        /// <inheritdoc/>
        public Task<System.Guid> AddPowerShellConnectorAsync(Elmerio.Product.IdentityBroker.PowerShellConnectorApiInformation connectorInformation)
        {
            // Forwards with CancellationToken.None and returns the Guid task unchanged.
            return AddPowerShellConnectorAsync(connectorInformation, System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public Task<System.Guid> AddPowerShellConnectorAsync(Elmerio.Product.IdentityBroker.PowerShellConnectorApiInformation connectorInformation, System.Threading.CancellationToken cancellationToken)
        {
            // Reads the new connector's Guid from the reply, as the CSV and database Add calls do.
            return InvokeAsync<System.Guid>("AddPowerShellConnector", new System.Collections.Generic.Dictionary<string, object> { { "connectorInformation", connectorInformation } }, cancellationToken);
        }

        /// <inheritdoc/>
        public Task UpdatePowerShellConnectorAsync(System.Guid connectorId, Elmerio.Product.IdentityBroker.PowerShellConnectorApiInformation connectorInformation)
        {
            return UpdatePowerShellConnectorAsync(connectorId, connectorInformation, System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public Task UpdatePowerShellConnectorAsync(System.Guid connectorId, Elmerio.Product.IdentityBroker.PowerShellConnectorApiInformation connectorInformation, System.Threading.CancellationToken cancellationToken)
        {
            // Same two keys as the other Update*Connector calls: connectorId and
            // connectorInformation.
            return InvokeAsync("UpdatePowerShellConnector", new System.Collections.Generic.Dictionary<string, object> { { "connectorId", connectorId }, { "connectorInformation", connectorInformation } }, cancellationToken);
        }

        /// <inheritdoc/>
        public Task<Elmerio.Product.IdentityBroker.PlaceholderConnectorApiInformation> GetPlaceholderConnectorAsync(System.Guid connectorId)
        {
            return GetPlaceholderConnectorAsync(connectorId, System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public Task<Elmerio.Product.IdentityBroker.PlaceholderConnectorApiInformation> GetPlaceholderConnectorAsync(System.Guid connectorId, System.Threading.CancellationToken cancellationToken)
        {
            // Mirrors the CSV, database and PowerShell triples. A connector kind follows the
            // pattern of Get by connectorId, Add returning a Guid, and Update taking the id and
            // the information.
            return InvokeAsync<Elmerio.Product.IdentityBroker.PlaceholderConnectorApiInformation>("GetPlaceholderConnector", new System.Collections.Generic.Dictionary<string, object> { { "connectorId", connectorId } }, cancellationToken);
        }

        /// <inheritdoc/>
        public Task<System.Guid> AddPlaceholderConnectorAsync(Elmerio.Product.IdentityBroker.PlaceholderConnectorApiInformation connectorInformation)
        {
            return AddPlaceholderConnectorAsync(connectorInformation, System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public Task<System.Guid> AddPlaceholderConnectorAsync(Elmerio.Product.IdentityBroker.PlaceholderConnectorApiInformation connectorInformation, System.Threading.CancellationToken cancellationToken)
        {
            // Only the operation string "AddPlaceholderConnector" separates this request from the
            // other Add calls; the key is the same.
            return InvokeAsync<System.Guid>("AddPlaceholderConnector", new System.Collections.Generic.Dictionary<string, object> { { "connectorInformation", connectorInformation } }, cancellationToken);
        }

        /// <inheritdoc/>
        public Task UpdatePlaceholderConnectorAsync(System.Guid connectorId, Elmerio.Product.IdentityBroker.PlaceholderConnectorApiInformation connectorInformation)
        {
            return UpdatePlaceholderConnectorAsync(connectorId, connectorInformation, System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public Task UpdatePlaceholderConnectorAsync(System.Guid connectorId, Elmerio.Product.IdentityBroker.PlaceholderConnectorApiInformation connectorInformation, System.Threading.CancellationToken cancellationToken)
        {
            // The information object is stored by reference in the dictionary, not copied. Changes
            // made to it before the request is built into a body may be visible in what is sent.
            return InvokeAsync("UpdatePlaceholderConnector", new System.Collections.Generic.Dictionary<string, object> { { "connectorId", connectorId }, { "connectorInformation", connectorInformation } }, cancellationToken);
        }

        /// <inheritdoc/>
        public Task ImportAllAsync(System.Guid id)
        {
            // Token-less form of ImportAll; the request is made with CancellationToken.None.
            return ImportAllAsync(id, System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public Task ImportAllAsync(System.Guid id, System.Threading.CancellationToken cancellationToken)
        {
            // Runs "ImportAll" for one connector id. StartImportAll sends the same key under
            // another name, and ImportAllConnectors sends no arguments.
            return InvokeAsync("ImportAll", new System.Collections.Generic.Dictionary<string, object> { { "id", id } }, cancellationToken);
        }

        /// <inheritdoc/>
        public Task PollChangesAsync(System.Guid id)
        {
            // Forwards with CancellationToken.None.
            return PollChangesAsync(id, System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public Task PollChangesAsync(System.Guid id, System.Threading.CancellationToken cancellationToken)
        {
            // Same single "id" key as ImportAll. No reply body is read, so the caller sees only
            // whether the task completes or fails.
            return InvokeAsync("PollChanges", new System.Collections.Generic.Dictionary<string, object> { { "id", id } }, cancellationToken);
        }

        /// <inheritdoc/>
        public Task<ObservableCollection<Elmerio.Product.IdentityBroker.RemotingConnectorFactoryDetails>> GetRegisteredConnectorFactoriesAsync()
        {
            // Token-less form; no arguments besides the forwarded CancellationToken.None.
            return GetRegisteredConnectorFactoriesAsync(System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public Task<ObservableCollection<Elmerio.Product.IdentityBroker.RemotingConnectorFactoryDetails>> GetRegisteredConnectorFactoriesAsync(System.Threading.CancellationToken cancellationToken)
        {
            // An empty dictionary, rather than null, stands for an operation with no arguments.
            // The reply is read into an ObservableCollection, which raises change notifications
            // when items are later added or removed.
            return InvokeAsync<ObservableCollection<Elmerio.Product.IdentityBroker.RemotingConnectorFactoryDetails>>("GetRegisteredConnectorFactories", new System.Collections.Generic.Dictionary<string, object>(), cancellationToken);
        }

        /// <inheritdoc/>
        public Task<ObservableCollection<Elmerio.Product.IdentityBroker.BasicConnectorInformation>> DetailsAsync()
        {
            return DetailsAsync(System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public Task<ObservableCollection<Elmerio.Product.IdentityBroker.BasicConnectorInformation>> DetailsAsync(System.Threading.CancellationToken cancellationToken)
        {
            // Details and GetAllConnectors send the same empty argument set and read the same
            // BasicConnectorInformation collection type; only the operation name tells them apart.
            return InvokeAsync<ObservableCollection<Elmerio.Product.IdentityBroker.BasicConnectorInformation>>("Details", new System.Collections.Generic.Dictionary<string, object>(), cancellationToken);
        }

        /// <inheritdoc/>
        public Task<ObservableCollection<Elmerio.Product.IdentityBroker.IdDisplayNamePair>> IdsAsync()
        {
            return IdsAsync(System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public Task<ObservableCollection<Elmerio.Product.IdentityBroker.IdDisplayNamePair>> IdsAsync(System.Threading.CancellationToken cancellationToken)
        {
            // Reads IdDisplayNamePair items rather than BasicConnectorInformation, again with an
            // empty argument set.
            return InvokeAsync<ObservableCollection<Elmerio.Product.IdentityBroker.IdDisplayNamePair>>("Ids", new System.Collections.Generic.Dictionary<string, object>(), cancellationToken);
        }

        /// <inheritdoc/>
        public Task<ObservableCollection<Elmerio.Product.IdentityBroker.BasicConnectorInformation>> GetAllConnectorsAsync()
        {
            return GetAllConnectorsAsync(System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public Task<ObservableCollection<Elmerio.Product.IdentityBroker.BasicConnectorInformation>> GetAllConnectorsAsync(System.Threading.CancellationToken cancellationToken)
        {
            // Identical in request shape to Details; the operation string "GetAllConnectors" is
            // the only difference.
            return InvokeAsync<ObservableCollection<Elmerio.Product.IdentityBroker.BasicConnectorInformation>>("GetAllConnectors", new System.Collections.Generic.Dictionary<string, object>(), cancellationToken);
        }

        /// <inheritdoc/>
        public Task<Elmerio.Product.IdentityBroker.BasicConnectorInformation> GetConnectorAsync(System.Guid id)
        {
            return GetConnectorAsync(id, System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public Task<Elmerio.Product.IdentityBroker.BasicConnectorInformation> GetConnectorAsync(System.Guid id, System.Threading.CancellationToken cancellationToken)
        {
            // Looks up a single connector under key "id". GetConnectors below takes many ids under
            // "connectorIds" and reads a collection instead.
            return InvokeAsync<Elmerio.Product.IdentityBroker.BasicConnectorInformation>("GetConnector", new System.Collections.Generic.Dictionary<string, object> { { "id", id } }, cancellationToken);
        }

        /// <inheritdoc/>
        public Task<ObservableCollection<Elmerio.Product.IdentityBroker.BasicConnectorInformation>> GetConnectorsAsync(System.Collections.Generic.IEnumerable<System.Guid> connectorIds)
        {
            return GetConnectorsAsync(connectorIds, System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public Task<ObservableCollection<Elmerio.Product.IdentityBroker.BasicConnectorInformation>> GetConnectorsAsync(System.Collections.Generic.IEnumerable<System.Guid> connectorIds, System.Threading.CancellationToken cancellationToken)
        {
            // The sequence is stored in the dictionary by reference, not materialized here. A lazy
            // query passed in is therefore evaluated by whatever reads the dictionary, not at this
            // call.
            return InvokeAsync<ObservableCollection<Elmerio.Product.IdentityBroker.BasicConnectorInformation>>("GetConnectors", new System.Collections.Generic.Dictionary<string, object> { { "connectorIds", connectorIds } }, cancellationToken);
        }

        /// <inheritdoc/>
        public Task<FileResponse> GetConnectorImageAsync(System.Guid id)
        {
            return GetConnectorImageAsync(id, System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public Task<FileResponse> GetConnectorImageAsync(System.Guid id, System.Threading.CancellationToken cancellationToken)
        {
            // The image is read as a FileResponse rather than a data contract.
            // GetConnectorImageForType fetches one by type instead of by connector id.
            return InvokeAsync<FileResponse>("GetConnectorImage", new System.Collections.Generic.Dictionary<string, object> { { "id", id } }, cancellationToken);
        }

        /// <inheritdoc/>
        public Task<FileResponse> GetConnectorImageForTypeAsync(System.Collections.Generic.IEnumerable<string> type)
        {
            return GetConnectorImageForTypeAsync(type, System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public Task<FileResponse> GetConnectorImageForTypeAsync(System.Collections.Generic.IEnumerable<string> type, System.Threading.CancellationToken cancellationToken)
        {
            // type is a string sequence under key "type", like the other name-like arguments in
            // this class, which are all passed as IEnumerable<string>.
            return InvokeAsync<FileResponse>("GetConnectorImageForType", new System.Collections.Generic.Dictionary<string, object> { { "type", type } }, cancellationToken);
        }

        /// <inheritdoc/>
        public Task<ObservableCollection<string>> GetConnectorDisplayNameAsync(System.Guid connectorId)
        {
            return GetConnectorDisplayNameAsync(connectorId, System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public Task<ObservableCollection<string>> GetConnectorDisplayNameAsync(System.Guid connectorId, System.Threading.CancellationToken cancellationToken)
        {
            // The display name is read as a collection of strings, not a single string. The key
            // here is connectorId, while GetConnectorType and GetConnectorComment use id.
            return InvokeAsync<ObservableCollection<string>>("GetConnectorDisplayName", new System.Collections.Generic.Dictionary<string, object> { { "connectorId", connectorId } }, cancellationToken);
        }

        /// <inheritdoc/>
        public Task<ObservableCollection<string>> GetConnectorTypeAsync(System.Guid id)
        {
            return GetConnectorTypeAsync(id, System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public Task<ObservableCollection<string>> GetConnectorTypeAsync(System.Guid id, System.Threading.CancellationToken cancellationToken)
        {
            // Same reply type and one-key shape as GetConnectorComment; only the operation string
            // differs.
            return InvokeAsync<ObservableCollection<string>>("GetConnectorType", new System.Collections.Generic.Dictionary<string, object> { { "id", id } }, cancellationToken);
        }

        /// <inheritdoc/>
        public Task<ObservableCollection<string>> GetConnectorCommentAsync(System.Guid id)
        {
            return GetConnectorCommentAsync(id, System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public Task<ObservableCollection<string>> GetConnectorCommentAsync(System.Guid id, System.Threading.CancellationToken cancellationToken)
        {
            // Reads the comment under key id. SetConnectorComment below writes it with the same id
            // key plus comment.
            return InvokeAsync<ObservableCollection<string>>("GetConnectorComment", new System.Collections.Generic.Dictionary<string, object> { { "id", id } }, cancellationToken);
        }

        /// <inheritdoc/>
        public Task SetConnectorCommentAsync(System.Guid id, System.Collections.Generic.IEnumerable<string> comment)
        {
            // Forwards with CancellationToken.None; the comment sequence is passed on unchanged.
            return SetConnectorCommentAsync(id, comment, System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public Task SetConnectorCommentAsync(System.Guid id, System.Collections.Generic.IEnumerable<string> comment, System.Threading.CancellationToken cancellationToken)
        {
            // Both arguments travel in one dictionary, and the comment value is the enumerable
            // passed in, stored as is.
            return InvokeAsync("SetConnectorComment", new System.Collections.Generic.Dictionary<string, object> { { "id", id }, { "comment", comment } }, cancellationToken);
        }

        /// <inheritdoc/>
        public Task<ZenmeDor.ScheduleTimingInformation> GetConnectorGetAllEntitiesTimingAsync(System.Guid id, System.Guid timingId)
        {
            return GetConnectorGetAllEntitiesTimingAsync(id, timingId, System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public Task<ZenmeDor.ScheduleTimingInformation> GetConnectorGetAllEntitiesTimingAsync(System.Guid id, System.Guid timingId, System.Threading.CancellationToken cancellationToken)
        {
            // Fetches one get-all-entities timing with keys id and timingId. The polling
            // counterpart names the connector connectorId, so keys cannot be copied between the
            // two.
            return InvokeAsync<ZenmeDor.ScheduleTimingInformation>("GetConnectorGetAllEntitiesTiming", new System.Collections.Generic.Dictionary<string, object> { { "id", id }, { "timingId", timingId } }, cancellationToken);
        }

        /// <inheritdoc/>
        public Task<ObservableCollection<ZenmeDor.ScheduleTimingInformation>> GetConnectorGetAllEntitiesTimingsAsync(System.Guid id)
        {
            return GetConnectorGetAllEntitiesTimingsAsync(id, System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public Task<ObservableCollection<ZenmeDor.ScheduleTimingInformation>> GetConnectorGetAllEntitiesTimingsAsync(System.Guid id, System.Threading.CancellationToken cancellationToken)
        {
            // Returns every get-all-entities timing of the connector as ScheduleTimingInformation,
            // the same type the Add and Update timing calls send.
            return InvokeAsync<ObservableCollection<ZenmeDor.ScheduleTimingInformation>>("GetConnectorGetAllEntitiesTimings", new System.Collections.Generic.Dictionary<string, object> { { "id", id } }, cancellationToken);
        }

        /// <inheritdoc/>
        public Task<ObservableCollection<System.DateTime>> GetConnectorGetAllEntitiesNextRunAsync(System.Guid id)
        {
            return GetConnectorGetAllEntitiesNextRunAsync(id, System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public Task<ObservableCollection<System.DateTime>> GetConnectorGetAllEntitiesNextRunAsync(System.Guid id, System.Threading.CancellationToken cancellationToken)
        {
            // Next-run times come back as a collection of DateTime values for the connector as a
            // whole. The Specific variant below narrows the request by timingId.
            return InvokeAsync<ObservableCollection<System.DateTime>>("GetConnectorGetAllEntitiesNextRun", new System.Collections.Generic.Dictionary<string, object> { { "id", id } }, cancellationToken);
        }

        /// <inheritdoc/>
        public Task<ObservableCollection<System.DateTime>> GetConnectorGetAllEntitiesSpecificNextRunAsync(System.Guid id, System.Guid timingId)
        {
            return GetConnectorGetAllEntitiesSpecificNextRunAsync(id, timingId, System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public Task<ObservableCollection<System.DateTime>> GetConnectorGetAllEntitiesSpecificNextRunAsync(System.Guid id, System.Guid timingId, System.Threading.CancellationToken cancellationToken)
        {
            // Adds timingId to the id of GetConnectorGetAllEntitiesNextRun. The reply type stays a
            // collection of DateTime, so even one timing yields a collection.
            return InvokeAsync<ObservableCollection<System.DateTime>>("GetConnectorGetAllEntitiesSpecificNextRun", new System.Collections.Generic.Dictionary<string, object> { { "id", id }, { "timingId", timingId } }, cancellationToken);
        }

        /// <inheritdoc/>
        public Task<ZenmeDor.ScheduleTimingInformation> GetConnectorPollingTimingAsync(System.Guid connectorId, System.Guid timingId)
        {
            return GetConnectorPollingTimingAsync(connectorId, timingId, System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public Task<ZenmeDor.ScheduleTimingInformation> GetConnectorPollingTimingAsync(System.Guid connectorId, System.Guid timingId, System.Threading.CancellationToken cancellationToken)
        {
            // Polling timing lookup keyed connectorId and timingId, unlike its get-all-entities
            // counterpart, which keys the connector as id.
            return InvokeAsync<ZenmeDor.ScheduleTimingInformation>("GetConnectorPollingTiming", new System.Collections.Generic.Dictionary<string, object> { { "connectorId", connectorId }, { "timingId", timingId } }, cancellationToken);
        }

        /// <inheritdoc/>
        public Task<ObservableCollection<ZenmeDor.ScheduleTimingInformation>> GetConnectorPollingTimingsAsync(System.Guid connectorId)
        {
            return GetConnectorPollingTimingsAsync(connectorId, System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public Task<ObservableCollection<ZenmeDor.ScheduleTimingInformation>> GetConnectorPollingTimingsAsync(System.Guid connectorId, System.Threading.CancellationToken cancellationToken)
        {
            // Lists polling timings with connectorId as the only key.
            return InvokeAsync<ObservableCollection<ZenmeDor.ScheduleTimingInformation>>("GetConnectorPollingTimings", new System.Collections.Generic.Dictionary<string, object> { { "connectorId", connectorId } }, cancellationToken);
        }

        /// <inheritdoc/>
        public Task<ObservableCollection<System.DateTime>> GetConnectorPollingNextRunAsync(System.Guid id)
        {
            return GetConnectorPollingNextRunAsync(id, System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public Task<ObservableCollection<System.DateTime>> GetConnectorPollingNextRunAsync(System.Guid id, System.Threading.CancellationToken cancellationToken)
        {
            // The polling next-run calls switch back to key id, though the polling timing lookups
            // above use connectorId. Each dictionary must keep its own key spelling.
            return InvokeAsync<ObservableCollection<System.DateTime>>("GetConnectorPollingNextRun", new System.Collections.Generic.Dictionary<string, object> { { "id", id } }, cancellationToken);
        }

        /// <inheritdoc/>
        public Task<ObservableCollection<System.DateTime>> GetConnectorPollingSpecificNextRunAsync(System.Guid id, System.Guid timingId)
        {
            return GetConnectorPollingSpecificNextRunAsync(id, timingId, System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public Task<ObservableCollection<System.DateTime>> GetConnectorPollingSpecificNextRunAsync(System.Guid id, System.Guid timingId, System.Threading.CancellationToken cancellationToken)
        {
            // Pairs id with timingId to get the next runs of a single polling timing.
            return InvokeAsync<ObservableCollection<System.DateTime>>("GetConnectorPollingSpecificNextRun", new System.Collections.Generic.Dictionary<string, object> { { "id", id }, { "timingId", timingId } }, cancellationToken);
        }

        /// <inheritdoc/>
        public Task<Elmerio.Product.IdentityBroker.EntitySchemaFieldDefinitionConfiguration> GetSchemaRowAsync(System.Guid connectorId, System.Guid rowKey)
        {
            return GetSchemaRowAsync(connectorId, rowKey, System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public Task<Elmerio.Product.IdentityBroker.EntitySchemaFieldDefinitionConfiguration> GetSchemaRowAsync(System.Guid connectorId, System.Guid rowKey, System.Threading.CancellationToken cancellationToken)
        {
            // The row is addressed by rowKey. Other schema-row calls name the row Guid rowId,
            // schemaRowKey or schemaKey, so each key string must stay as written.
            return InvokeAsync<Elmerio.Product.IdentityBroker.EntitySchemaFieldDefinitionConfiguration>("GetSchemaRow", new System.Collections.Generic.Dictionary<string, object> { { "connectorId", connectorId }, { "rowKey", rowKey } }, cancellationToken);
        }

        /// <inheritdoc/>
        public Task<Elmerio.Product.IdentityBroker.RemotingEntitySchemaConfiguration> GetConnectorSchemaAsync(System.Guid id)
        {
            return GetConnectorSchemaAsync(id, System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public Task<Elmerio.Product.IdentityBroker.RemotingEntitySchemaConfiguration> GetConnectorSchemaAsync(System.Guid id, System.Threading.CancellationToken cancellationToken)
        {
            // Reads the whole schema as RemotingEntitySchemaConfiguration, the type
            // UpdateConnectorSchema sends. A read-modify-write cycle uses these two calls with the
            // same id.
            return InvokeAsync<Elmerio.Product.IdentityBroker.RemotingEntitySchemaConfiguration>("GetConnectorSchema", new System.Collections.Generic.Dictionary<string, object> { { "id", id } }, cancellationToken);
        }

        /// <inheritdoc/>
        public Task<ObservableCollection<ZenmeDor.Api.SchemaFieldTypePair>> GetConnectorSchemaTypesAsync(System.Guid connectorId)
        {
            return GetConnectorSchemaTypesAsync(connectorId, System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public Task<ObservableCollection<ZenmeDor.Api.SchemaFieldTypePair>> GetConnectorSchemaTypesAsync(System.Guid connectorId, System.Threading.CancellationToken cancellationToken)
        {
            // Reads SchemaFieldTypePair items, keyed connectorId.
            return InvokeAsync<ObservableCollection<ZenmeDor.Api.SchemaFieldTypePair>>("GetConnectorSchemaTypes", new System.Collections.Generic.Dictionary<string, object> { { "connectorId", connectorId } }, cancellationToken);
        }

        /// <inheritdoc/>
        public Task<bool> GetConnectorEnabledAsync(System.Guid id)
        {
            return GetConnectorEnabledAsync(id, System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public Task<bool> GetConnectorEnabledAsync(System.Guid id, System.Threading.CancellationToken cancellationToken)
        {
            // The reply is read as a bool. ToggleConnectorEnabled writes the same flag using the
            // id and enabled keys.
            return InvokeAsync<bool>("GetConnectorEnabled", new System.Collections.Generic.Dictionary<string, object> { { "id", id } }, cancellationToken);
        }

        /// <inheritdoc/>
        public Task AddConnectorPollingTimingAsync(System.Guid id, ZenmeDor.ScheduleTimingInformation timingXml)
        {
            return AddConnectorPollingTimingAsync(id, timingXml, System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public Task AddConnectorPollingTimingAsync(System.Guid id, ZenmeDor.ScheduleTimingInformation timingXml, System.Threading.CancellationToken cancellationToken)
        {
            // The timing object goes under key timingXml, although it is a
            // ScheduleTimingInformation value. The key string, not the parameter type, is what the
            // request names.
            return InvokeAsync("AddConnectorPollingTiming", new System.Collections.Generic.Dictionary<string, object> { { "id", id }, { "timingXml", timingXml } }, cancellationToken);
        }

        /// <inheritdoc/>
        public Task AddConnectorGetAllEntitiesTimingAsync(System.Guid id, ZenmeDor.ScheduleTimingInformation timingXml)
        {
            return AddConnectorGetAllEntitiesTimingAsync(id, timingXml, System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public Task AddConnectorGetAllEntitiesTimingAsync(System.Guid id, ZenmeDor.ScheduleTimingInformation timingXml, System.Threading.CancellationToken cancellationToken)
        {
            // Uses the same id and timingXml keys as the polling Add; only the operation name
            // picks which schedule receives the timing.
            return InvokeAsync("AddConnectorGetAllEntitiesTiming", new System.Collections.Generic.Dictionary<string, object> { { "id", id }, { "timingXml", timingXml } }, cancellationToken);
        }

        /// <inheritdoc/>
        public Task UpdateConnectorGetAllEntitiesTimingAsync(System.Guid id, ZenmeDor.ScheduleTimingInformation timingXml)
        {
            return UpdateConnectorGetAllEntitiesTimingAsync(id, timingXml, System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public Task UpdateConnectorGetAllEntitiesTimingAsync(System.Guid id, ZenmeDor.ScheduleTimingInformation timingXml, System.Threading.CancellationToken cancellationToken)
        {
            // No separate timing id is sent, only the connector id and the timing object. The Get
            // and Delete timing calls, by contrast, name the timing by timingId.
            return InvokeAsync("UpdateConnectorGetAllEntitiesTiming", new System.Collections.Generic.Dictionary<string, object> { { "id", id }, { "timingXml", timingXml } }, cancellationToken);
        }

        /// <inheritdoc/>
        public Task UpdateConnectorPollingTimingAsync(System.Guid id, ZenmeDor.ScheduleTimingInformation timingXml)
        {
            return UpdateConnectorPollingTimingAsync(id, timingXml, System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public Task UpdateConnectorPollingTimingAsync(System.Guid id, ZenmeDor.ScheduleTimingInformation timingXml, System.Threading.CancellationToken cancellationToken)
        {
            // Polling counterpart of the get-all-entities update, with the same id and timingXml
            // keys.
            return InvokeAsync("UpdateConnectorPollingTiming", new System.Collections.Generic.Dictionary<string, object> { { "id", id }, { "timingXml", timingXml } }, cancellationToken);
        }

        /// <inheritdoc/>
        public Task UpdateConnectorSchemaAsync(System.Guid id, Elmerio.Product.IdentityBroker.RemotingEntitySchemaConfiguration schema)
        {
            return UpdateConnectorSchemaAsync(id, schema, System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public Task UpdateConnectorSchemaAsync(System.Guid id, Elmerio.Product.IdentityBroker.RemotingEntitySchemaConfiguration schema, System.Threading.CancellationToken cancellationToken)
        {
            // Sends a whole schema under key schema. The per-row calls below send smaller requests
            // that change one field or flag.
            return InvokeAsync("UpdateConnectorSchema", new System.Collections.Generic.Dictionary<string, object> { { "id", id }, { "schema", schema } }, cancellationToken);
        }

        /// <inheritdoc/>
        public Task AddConnectorToGroupAsync(System.Guid connectorId, System.Guid groupId)
        {
            return AddConnectorToGroupAsync(connectorId, groupId, System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public Task AddConnectorToGroupAsync(System.Guid connectorId, System.Guid groupId, System.Threading.CancellationToken cancellationToken)
        {
            // Group membership uses the keys connectorId and groupId. RemoveConnectorFromGroup
            // sends the same pair, so only the operation name separates adding from removing.
            return InvokeAsync("AddConnectorToGroup", new System.Collections.Generic.Dictionary<string, object> { { "connectorId", connectorId }, { "groupId", groupId } }, cancellationToken);
        }

        /// <inheritdoc/>
        public Task RemoveConnectorFromGroupAsync(System.Guid connectorId, System.Guid groupId)
        {
            return RemoveConnectorFromGroupAsync(connectorId, groupId, System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public Task RemoveConnectorFromGroupAsync(System.Guid connectorId, System.Guid groupId, System.Threading.CancellationToken cancellationToken)
        {
            // The dictionary is built the same way whether or not the connector is in the group;
            // no membership check is made here.
            return InvokeAsync("RemoveConnectorFromGroup", new System.Collections.Generic.Dictionary<string, object> { { "connectorId", connectorId }, { "groupId", groupId } }, cancellationToken);
        }

        /// <inheritdoc/>
        public Task UpdateConnectorExtendedConfigurationAsync(System.Guid connectorId, System.Collections.Generic.IEnumerable<string> configurationXml)
        {
            return UpdateConnectorExtendedConfigurationAsync(connectorId, configurationXml, System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public Task UpdateConnectorExtendedConfigurationAsync(System.Guid connectorId, System.Collections.Generic.IEnumerable<string> configurationXml, System.Threading.CancellationToken cancellationToken)
        {
            // configurationXml is sent as the string sequence given. Its content is not parsed or
            // validated here.
            return InvokeAsync("UpdateConnectorExtendedConfiguration", new System.Collections.Generic.Dictionary<string, object> { { "connectorId", connectorId }, { "configurationXml", configurationXml } }, cancellationToken);
        }

        /// <inheritdoc/>
        public Task UpdateConnectorDisplayNameAsync(System.Guid id, System.Collections.Generic.IEnumerable<string> displayName)
        {
            return UpdateConnectorDisplayNameAsync(id, displayName, System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public Task UpdateConnectorDisplayNameAsync(System.Guid id, System.Collections.Generic.IEnumerable<string> displayName, System.Threading.CancellationToken cancellationToken)
        {
            // displayName goes under its own key with id, while GetConnectorDisplayName reads the
            // name back under connectorId.
            return InvokeAsync("UpdateConnectorDisplayName", new System.Collections.Generic.Dictionary<string, object> { { "id", id }, { "displayName", displayName } }, cancellationToken);
        }

        /// <inheritdoc/>
        public Task UpdateConnectorFactoryNameAsync(System.Guid id, System.Collections.Generic.IEnumerable<string> factoryName)
        {
            return UpdateConnectorFactoryNameAsync(id, factoryName, System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public Task UpdateConnectorFactoryNameAsync(System.Guid id, System.Collections.Generic.IEnumerable<string> factoryName, System.Threading.CancellationToken cancellationToken)
        {
            // Sends the new factory name as a string sequence under factoryName, next to the
            // connector id.
            return InvokeAsync("UpdateConnectorFactoryName", new System.Collections.Generic.Dictionary<string, object> { { "id", id }, { "factoryName", factoryName } }, cancellationToken);
        }

        /// <inheritdoc/>
        public Task UpdateConnectorQueueMissedAsync(System.Guid id, bool queueMissed)
        {
            return UpdateConnectorQueueMissedAsync(id, queueMissed, System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public Task UpdateConnectorQueueMissedAsync(System.Guid id, bool queueMissed, System.Threading.CancellationToken cancellationToken)
        {
            // The bool is boxed into the object-valued dictionary under queueMissed. false is sent
            // as a value, not left out.
            return InvokeAsync("UpdateConnectorQueueMissed", new System.Collections.Generic.Dictionary<string, object> { { "id", id }, { "queueMissed", queueMissed } }, cancellationToken);
        }

        /// <inheritdoc/>
        public Task RemoveConnectorAsync(System.Guid id)
        {
            return RemoveConnectorAsync(id, System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public Task RemoveConnectorAsync(System.Guid id, System.Threading.CancellationToken cancellationToken)
        {
            // Removal sends only the id. Nothing here checks first that the connector exists or is
            // idle.
            return InvokeAsync("RemoveConnector", new System.Collections.Generic.Dictionary<string, object> { { "id", id } }, cancellationToken);
        }

        /// <inheritdoc/>
        public Task<ObservableCollection<ZenmeDor.ControllerActionIdKey>> RetrieveVisibleFactoryKeysForActionAsync(System.Collections.Generic.IEnumerable<string> factoryName, System.Collections.Generic.IEnumerable<string> actionName, System.Collections.Generic.IEnumerable<string> controllerName)
        {
            return RetrieveVisibleFactoryKeysForActionAsync(factoryName, actionName, controllerName, System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public Task<ObservableCollection<ZenmeDor.ControllerActionIdKey>> RetrieveVisibleFactoryKeysForActionAsync(System.Collections.Generic.IEnumerable<string> factoryName, System.Collections.Generic.IEnumerable<string> actionName, System.Collections.Generic.IEnumerable<string> controllerName, System.Threading.CancellationToken cancellationToken)
        {
            // Three string sequences under factoryName, actionName and controllerName, with no
            // connector id. The reply is read as ControllerActionIdKey items.
            return InvokeAsync<ObservableCollection<ZenmeDor.ControllerActionIdKey>>("RetrieveVisibleFactoryKeysForAction", new System.Collections.Generic.Dictionary<string, object> { { "factoryName", factoryName }, { "actionName", actionName }, { "controllerName", controllerName } }, cancellationToken);
        }

        /// <inheritdoc/>
        public Task<ObservableCollection<Elmerio.Product.IdentityBroker.BasicConnectorInformation>> GetConnectorsInGroupAsync(System.Guid groupId)
        {
            return GetConnectorsInGroupAsync(groupId, System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public Task<ObservableCollection<Elmerio.Product.IdentityBroker.BasicConnectorInformation>> GetConnectorsInGroupAsync(System.Guid groupId, System.Threading.CancellationToken cancellationToken)
        {
            // Lists the connectors of one group by groupId, reading the same
            // BasicConnectorInformation type as Details and GetConnectors.
            return InvokeAsync<ObservableCollection<Elmerio.Product.IdentityBroker.BasicConnectorInformation>>("GetConnectorsInGroup", new System.Collections.Generic.Dictionary<string, object> { { "groupId", groupId } }, cancellationToken);
        }

        /// <inheritdoc/>
        public Task<bool> IsConnectorRunningAsync(System.Guid id)
        {
            return IsConnectorRunningAsync(id, System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public Task<bool> IsConnectorRunningAsync(System.Guid id, System.Threading.CancellationToken cancellationToken)
        {
            // Each call is a separate request, so a value read here and a later
            // CancelConnectorImport are not made together as one step.
            return InvokeAsync<bool>("IsConnectorRunning", new System.Collections.Generic.Dictionary<string, object> { { "id", id } }, cancellationToken);
        }

        /// <inheritdoc/>
        public Task CancelConnectorImportAsync(System.Guid id)
        {
            return CancelConnectorImportAsync(id, System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public Task CancelConnectorImportAsync(System.Guid id, System.Threading.CancellationToken cancellationToken)
        {
            // The cancellationToken parameter is forwarded to InvokeAsync for this call alone. It
            // is separate from the import this operation names by id.
            return InvokeAsync("CancelConnectorImport", new System.Collections.Generic.Dictionary<string, object> { { "id", id } }, cancellationToken);
        }

        /// <inheritdoc/>
        public Task ImportAllConnectorsAsync()
        {
            return ImportAllConnectorsAsync(System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public Task ImportAllConnectorsAsync(System.Threading.CancellationToken cancellationToken)
        {
            // Import across all connectors takes no arguments, so the dictionary is empty, as for
            // ClearAllConnectors.
            return InvokeAsync("ImportAllConnectors", new System.Collections.Generic.Dictionary<string, object>(), cancellationToken);
        }

        /// <inheritdoc/>
        public Task ClearConnectorAsync(System.Guid id)
        {
            return ClearConnectorAsync(id, System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public Task ClearConnectorAsync(System.Guid id, System.Threading.CancellationToken cancellationToken)
        {
            // Clears one connector by id. ClearConnectors takes many under connectorIds, and
            // ClearAllConnectors takes none.
            return InvokeAsync("ClearConnector", new System.Collections.Generic.Dictionary<string, object> { { "id", id } }, cancellationToken);
        }

        /// <inheritdoc/>
        public Task ClearConnectorsAsync(System.Collections.Generic.IEnumerable<System.Guid> connectorIds)
        {
            return ClearConnectorsAsync(connectorIds, System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public Task ClearConnectorsAsync(System.Collections.Generic.IEnumerable<System.Guid> connectorIds, System.Threading.CancellationToken cancellationToken)
        {
            // connectorIds is placed in the dictionary as given. An empty sequence does not skip
            // the call; the request is still made.
            return InvokeAsync("ClearConnectors", new System.Collections.Generic.Dictionary<string, object> { { "connectorIds", connectorIds } }, cancellationToken);
        }

        /// <inheritdoc/>
        public Task ClearAllConnectorsAsync()
        {
            return ClearAllConnectorsAsync(System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public Task ClearAllConnectorsAsync(System.Threading.CancellationToken cancellationToken)
        {
            // Parameterless like ImportAllConnectors, with an empty dictionary.
            return InvokeAsync("ClearAllConnectors", new System.Collections.Generic.Dictionary<string, object>(), cancellationToken);
        }

        /// <inheritdoc/>
        public Task ToggleConnectorEnabledAsync(System.Guid id, bool enabled)
        {
            return ToggleConnectorEnabledAsync(id, enabled, System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public Task ToggleConnectorEnabledAsync(System.Guid id, bool enabled, System.Threading.CancellationToken cancellationToken)
        {
            // enabled is sent as given. Passing the current state still makes a request, and no
            // comparison with GetConnectorEnabled happens here.
            return InvokeAsync("ToggleConnectorEnabled", new System.Collections.Generic.Dictionary<string, object> { { "id", id }, { "enabled", enabled } }, cancellationToken);
        }

        /// <inheritdoc/>
        public Task<ObservableCollection<Elmerio.Product.IdentityBroker.EntitySchemaFieldDefinitionFactoryDescription>> AvailableConnectorFieldDefinitionsAsync()
        {
            return AvailableConnectorFieldDefinitionsAsync(System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public Task<ObservableCollection<Elmerio.Product.IdentityBroker.EntitySchemaFieldDefinitionFactoryDescription>> AvailableConnectorFieldDefinitionsAsync(System.Threading.CancellationToken cancellationToken)
        {
            // Lists the EntitySchemaFieldDefinitionFactoryDescription items, with no arguments.
            return InvokeAsync<ObservableCollection<Elmerio.Product.IdentityBroker.EntitySchemaFieldDefinitionFactoryDescription>>("AvailableConnectorFieldDefinitions", new System.Collections.Generic.Dictionary<string, object>(), cancellationToken);
        }

        /// <inheritdoc/>
        public Task AddConnectorSchemaRowAsync(System.Guid id, Elmerio.Product.IdentityBroker.EntitySchemaFieldDefinitionConfiguration entitySchemaRowConfiguration)
        {
            return AddConnectorSchemaRowAsync(id, entitySchemaRowConfiguration, System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public Task AddConnectorSchemaRowAsync(System.Guid id, Elmerio.Product.IdentityBroker.EntitySchemaFieldDefinitionConfiguration entitySchemaRowConfiguration, System.Threading.CancellationToken cancellationToken)
        {
            // The row configuration goes under entitySchemaRowConfiguration, with the connector
            // under id. UpdateConnectorSchemaRow uses the same pair of keys.
            return InvokeAsync("AddConnectorSchemaRow", new System.Collections.Generic.Dictionary<string, object> { { "id", id }, { "entitySchemaRowConfiguration", entitySchemaRowConfiguration } }, cancellationToken);
        }

        /// <inheritdoc/>
        public Task UpdateConnectorSchemaRowAsync(System.Guid id, Elmerio.Product.IdentityBroker.EntitySchemaFieldDefinitionConfiguration entitySchemaRowConfiguration)
        {
            return UpdateConnectorSchemaRowAsync(id, entitySchemaRowConfiguration, System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public Task UpdateConnectorSchemaRowAsync(System.Guid id, Elmerio.Product.IdentityBroker.EntitySchemaFieldDefinitionConfiguration entitySchemaRowConfiguration, System.Threading.CancellationToken cancellationToken)
        {
            // No separate row id key is sent here, unlike the UpdateConnectorSchemaRowName, Key,
            // Required and ReadOnly calls, which all add rowId.
            return InvokeAsync("UpdateConnectorSchemaRow", new System.Collections.Generic.Dictionary<string, object> { { "id", id }, { "entitySchemaRowConfiguration", entitySchemaRowConfiguration } }, cancellationToken);
        }

        /// <inheritdoc/>
        public Task UpdateConnectorSchemaRowNameAsync(System.Guid connectorId, System.Guid rowId, ZenmeDor.GroupedNameValueCollectionKey updatedName)
        {
            return UpdateConnectorSchemaRowNameAsync(connectorId, rowId, updatedName, System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public Task UpdateConnectorSchemaRowNameAsync(System.Guid connectorId, System.Guid rowId, ZenmeDor.GroupedNameValueCollectionKey updatedName, System.Threading.CancellationToken cancellationToken)
        {
            // The per-field row updates use connectorId and rowId. updatedName is a
            // GroupedNameValueCollectionKey rather than a string sequence.
            return InvokeAsync("UpdateConnectorSchemaRowName", new System.Collections.Generic.Dictionary<string, object> { { "connectorId", connectorId }, { "rowId", rowId }, { "updatedName", updatedName } }, cancellationToken);
        }

        /// <inheritdoc/>
        public Task UpdateConnectorSchemaRowKeyAsync(System.Guid connectorId, System.Guid rowId, bool key)
        {
            return UpdateConnectorSchemaRowKeyAsync(connectorId, rowId, key, System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public Task UpdateConnectorSchemaRowKeyAsync(System.Guid connectorId, System.Guid rowId, bool key, System.Threading.CancellationToken cancellationToken)
        {
            // Each flag update sends one bool under its own key (key, required or readOnly), with
            // the same connectorId and rowId.
            return InvokeAsync("UpdateConnectorSchemaRowKey", new System.Collections.Generic.Dictionary<string, object> { { "connectorId", connectorId }, { "rowId", rowId }, { "key", key } }, cancellationToken);
        }

        /// <inheritdoc/>
        public Task UpdateConnectorSchemaRowRequiredAsync(System.Guid connectorId, System.Guid rowId, bool required)
        {
            return UpdateConnectorSchemaRowRequiredAsync(connectorId, rowId, required, System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public Task UpdateConnectorSchemaRowRequiredAsync(System.Guid connectorId, System.Guid rowId, bool required, System.Threading.CancellationToken cancellationToken)
        {
            // Same shape as the key flag update, with the bool under "required".
            return InvokeAsync("UpdateConnectorSchemaRowRequired", new System.Collections.Generic.Dictionary<string, object> { { "connectorId", connectorId }, { "rowId", rowId }, { "required", required } }, cancellationToken);
        }

        /// <inheritdoc/>
        public Task UpdateConnectorSchemaRowReadOnlyAsync(System.Guid connectorId, System.Guid rowId, bool readOnly)
        {
            return UpdateConnectorSchemaRowReadOnlyAsync(connectorId, rowId, readOnly, System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public Task UpdateConnectorSchemaRowReadOnlyAsync(System.Guid connectorId, System.Guid rowId, bool readOnly, System.Threading.CancellationToken cancellationToken)
        {
            // Same shape again, with the bool under "readOnly".
            return InvokeAsync("UpdateConnectorSchemaRowReadOnly", new System.Collections.Generic.Dictionary<string, object> { { "connectorId", connectorId }, { "rowId", rowId }, { "readOnly", readOnly } }, cancellationToken);
        }

        /// <inheritdoc/>
        public Task UpdateConnectorSchemaRowFactoryNameAsync(System.Guid connectorId, System.Guid rowId, System.Collections.Generic.IEnumerable<string> rowFactoryName)
        {
            return UpdateConnectorSchemaRowFactoryNameAsync(connectorId, rowId, rowFactoryName, System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public Task UpdateConnectorSchemaRowFactoryNameAsync(System.Guid connectorId, System.Guid rowId, System.Collections.Generic.IEnumerable<string> rowFactoryName, System.Threading.CancellationToken cancellationToken)
        {
            // rowFactoryName is a string sequence, sent with the same connectorId and rowId keys.
            return InvokeAsync("UpdateConnectorSchemaRowFactoryName", new System.Collections.Generic.Dictionary<string, object> { { "connectorId", connectorId }, { "rowId", rowId }, { "rowFactoryName", rowFactoryName } }, cancellationToken);
        }

        /// <inheritdoc/>
        public Task CopyConnectorAsync(System.Guid id, System.Collections.Generic.IEnumerable<string> name)
        {
            return CopyConnectorAsync(id, name, System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public Task CopyConnectorAsync(System.Guid id, System.Collections.Generic.IEnumerable<string> name, System.Threading.CancellationToken cancellationToken)
        {
            // The copy's name is sent as the string sequence given. No reply is read, so this
            // method does not return the copy's id.
            return InvokeAsync("CopyConnector", new System.Collections.Generic.Dictionary<string, object> { { "id", id }, { "name", name } }, cancellationToken);
        }

        /// <inheritdoc/>
        public Task CopyConnectorSchemaRowAsync(System.Guid connectorId, System.Guid schemaRowKey, ZenmeDor.GroupedNameValueCollectionKey fieldName)
        {
            return CopyConnectorSchemaRowAsync(connectorId, schemaRowKey, fieldName, System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public Task CopyConnectorSchemaRowAsync(System.Guid connectorId, System.Guid schemaRowKey, ZenmeDor.GroupedNameValueCollectionKey fieldName, System.Threading.CancellationToken cancellationToken)
        {
            // The source row is keyed schemaRowKey, and the new field name is a
            // GroupedNameValueCollectionKey under fieldName. Nothing is returned.
            return InvokeAsync("CopyConnectorSchemaRow", new System.Collections.Generic.Dictionary<string, object> { { "connectorId", connectorId }, { "schemaRowKey", schemaRowKey }, { "fieldName", fieldName } }, cancellationToken);
        }

        /// <inheritdoc/>
        public Task<Elmerio.Product.IdentityBroker.RemotingConnectorFactoryDetails> GetRegisteredConnectorFactoryAsync(System.Collections.Generic.IEnumerable<string> connectorType)
        {
            return GetRegisteredConnectorFactoryAsync(connectorType, System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public Task<Elmerio.Product.IdentityBroker.RemotingConnectorFactoryDetails> GetRegisteredConnectorFactoryAsync(System.Collections.Generic.IEnumerable<string> connectorType, System.Threading.CancellationToken cancellationToken)
        {
            // Looks up one factory by connectorType, reading a single
            // RemotingConnectorFactoryDetails. GetRegisteredConnectorFactories lists them all.
            return InvokeAsync<Elmerio.Product.IdentityBroker.RemotingConnectorFactoryDetails>("GetRegisteredConnectorFactory", new System.Collections.Generic.Dictionary<string, object> { { "connectorType", connectorType } }, cancellationToken);
        }

        /// <inheritdoc/>
        public Task DeleteConnectorSchemaRowAsync(System.Guid connectorId, System.Guid schemaKey)
        {
            return DeleteConnectorSchemaRowAsync(connectorId, schemaKey, System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public Task DeleteConnectorSchemaRowAsync(System.Guid connectorId, System.Guid schemaKey, System.Threading.CancellationToken cancellationToken)
        {
            // Deletes one row by key schemaKey. DeleteConnectorSchemaRows sends many under
            // schemaKeys.
            return InvokeAsync("DeleteConnectorSchemaRow", new System.Collections.Generic.Dictionary<string, object> { { "connectorId", connectorId }, { "schemaKey", schemaKey } }, cancellationToken);
        }

        /// <inheritdoc/>
        public Task DeleteConnectorSchemaRowsAsync(System.Guid connectorId, System.Collections.Generic.IEnumerable<System.Guid> schemaKeys)
        {
            return DeleteConnectorSchemaRowsAsync(connectorId, schemaKeys, System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public Task DeleteConnectorSchemaRowsAsync(System.Guid connectorId, System.Collections.Generic.IEnumerable<System.Guid> schemaKeys, System.Threading.CancellationToken cancellationToken)
        {
            // schemaKeys goes in as the enumerable given, so duplicates or an empty sequence are
            // passed through unchanged.
            return InvokeAsync("DeleteConnectorSchemaRows", new System.Collections.Generic.Dictionary<string, object> { { "connectorId", connectorId }, { "schemaKeys", schemaKeys } }, cancellationToken);
        }

        /// <inheritdoc/>
        public Task DeleteConnectorPollingTimingAsync(System.Guid connectorId, System.Guid timingId)
        {
            return DeleteConnectorPollingTimingAsync(connectorId, timingId, System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public Task DeleteConnectorPollingTimingAsync(System.Guid connectorId, System.Guid timingId, System.Threading.CancellationToken cancellationToken)
        {
            // Deletes a polling timing, identified by connectorId and timingId.
            return InvokeAsync("DeleteConnectorPollingTiming", new System.Collections.Generic.Dictionary<string, object> { { "connectorId", connectorId }, { "timingId", timingId } }, cancellationToken);
        }

        /// <inheritdoc/>
        public Task DeleteConnectorGetAllEntitiesTimingAsync(System.Guid connectorId, System.Guid timingId)
        {
            return DeleteConnectorGetAllEntitiesTimingAsync(connectorId, timingId, System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public Task DeleteConnectorGetAllEntitiesTimingAsync(System.Guid connectorId, System.Guid timingId, System.Threading.CancellationToken cancellationToken)
        {
            // Same keys as the polling delete; only the operation string selects the
            // get-all-entities schedule.
            return InvokeAsync("DeleteConnectorGetAllEntitiesTiming", new System.Collections.Generic.Dictionary<string, object> { { "connectorId", connectorId }, { "timingId", timingId } }, cancellationToken);
        }

        /// <inheritdoc/>
        public Task ApplySchemaProviderAsync(System.Guid id, System.Collections.Generic.IEnumerable<string> providerName)
        {
            // Overload resolution tells this two-argument form from the three-argument one in the
            // operations part by the third argument's type: here a CancellationToken, there a
            // string sequence.
            return ApplySchemaProviderAsync(id, providerName, System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public Task ApplySchemaProviderAsync(System.Guid id, System.Collections.Generic.IEnumerable<string> providerName, System.Threading.CancellationToken cancellationToken)
        {
            // Sends the same operation as the other ApplySchemaProvider overload but without
            // appliedFields, so the dictionary has two entries instead of three.
            return InvokeAsync("ApplySchemaProvider", new System.Collections.Generic.Dictionary<string, object> { { "id", id }, { "providerName", providerName } }, cancellationToken);
        }

        /// <inheritdoc/>
        public Task RevertToFixedSchemaAsync(System.Guid id)
        {
            return RevertToFixedSchemaAsync(id, System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public Task RevertToFixedSchemaAsync(System.Guid id, System.Threading.CancellationToken cancellationToken)
        {
            // Only the id is sent. No schema or factory name is passed from the client.
            return InvokeAsync("RevertToFixedSchema", new System.Collections.Generic.Dictionary<string, object> { { "id", id } }, cancellationToken);
        }

        /// <inheritdoc/>
        public Task<Elmerio.Product.IdentityBroker.RemotingEntitySchemaConfiguration> FixedSchemaAsync(System.Collections.Generic.IEnumerable<string> factoryType)
        {
            return FixedSchemaAsync(factoryType, System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public Task<Elmerio.Product.IdentityBroker.RemotingEntitySchemaConfiguration> FixedSchemaAsync(System.Collections.Generic.IEnumerable<string> factoryType, System.Threading.CancellationToken cancellationToken)
        {
            // Looked up by factoryType with no connector id. The reply is read as
            // RemotingEntitySchemaConfiguration, the same type GetConnectorSchema returns.
            return InvokeAsync<Elmerio.Product.IdentityBroker.RemotingEntitySchemaConfiguration>("FixedSchema", new System.Collections.Generic.Dictionary<string, object> { { "factoryType", factoryType } }, cancellationToken);
        }

        /// <inheritdoc/>
        public Task<ObservableCollection<Elmerio.Product.IdentityBroker.SchemaProviderDescription>> GetSchemaProvidersForFactoryAsync(System.Collections.Generic.IEnumerable<string> factoryName)
        {
            return GetSchemaProvidersForFactoryAsync(factoryName, System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public Task<ObservableCollection<Elmerio.Product.IdentityBroker.SchemaProviderDescription>> GetSchemaProvidersForFactoryAsync(System.Collections.Generic.IEnumerable<string> factoryName, System.Threading.CancellationToken cancellationToken)
        {
            // Lists the providers for a factory name. GetSchemaProviders below lists them for one
            // connector id.
            return InvokeAsync<ObservableCollection<Elmerio.Product.IdentityBroker.SchemaProviderDescription>>("GetSchemaProvidersForFactory", new System.Collections.Generic.Dictionary<string, object> { { "factoryName", factoryName } }, cancellationToken);
        }

        /// <inheritdoc/>
        public Task<ObservableCollection<Elmerio.Product.IdentityBroker.SchemaProviderDescription>> GetSchemaProvidersAsync(System.Guid id)
        {
            return GetSchemaProvidersAsync(id, System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public Task<ObservableCollection<Elmerio.Product.IdentityBroker.SchemaProviderDescription>> GetSchemaProvidersAsync(System.Guid id, System.Threading.CancellationToken cancellationToken)
        {
            // Same SchemaProviderDescription collection type as the factory lookup, keyed by
            // connector id.
            return InvokeAsync<ObservableCollection<Elmerio.Product.IdentityBroker.SchemaProviderDescription>>("GetSchemaProviders", new System.Collections.Generic.Dictionary<string, object> { { "id", id } }, cancellationToken);
        }

        /// <inheritdoc/>
        public Task<Elmerio.Product.IdentityBroker.RemotingEntitySchemaConfiguration> SchemaProviderApplicationResultAsync(System.Guid id, System.Collections.Generic.IEnumerable<string> providerName)
        {
            return SchemaProviderApplicationResultAsync(id, providerName, System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public Task<Elmerio.Product.IdentityBroker.RemotingEntitySchemaConfiguration> SchemaProviderApplicationResultAsync(System.Guid id, System.Collections.Generic.IEnumerable<string> providerName, System.Threading.CancellationToken cancellationToken)
        {
            // Reads a RemotingEntitySchemaConfiguration for the same id and providerName pair that
            // ApplySchemaProvider sends.
            return InvokeAsync<Elmerio.Product.IdentityBroker.RemotingEntitySchemaConfiguration>("SchemaProviderApplicationResult", new System.Collections.Generic.Dictionary<string, object> { { "id", id }, { "providerName", providerName } }, cancellationToken);
        }

        /// <inheritdoc/>
        public Task<bool> ConnectorSupportsPollingAsync(System.Guid id)
        {
            return ConnectorSupportsPollingAsync(id, System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public Task<bool> ConnectorSupportsPollingAsync(System.Guid id, System.Threading.CancellationToken cancellationToken)
        {
            // Each Supports check reads a bool for one id. The three checks are separate requests,
            // so asking all three costs three calls.
            return InvokeAsync<bool>("ConnectorSupportsPolling", new System.Collections.Generic.Dictionary<string, object> { { "id", id } }, cancellationToken);
        }

        /// <inheritdoc/>
        public Task<bool> ConnectorSupportsDeletingAsync(System.Guid id)
        {
            return ConnectorSupportsDeletingAsync(id, System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public Task<bool> ConnectorSupportsDeletingAsync(System.Guid id, System.Threading.CancellationToken cancellationToken)
        {
            // Same shape as ConnectorSupportsPolling; only the operation string differs.
            return InvokeAsync<bool>("ConnectorSupportsDeleting", new System.Collections.Generic.Dictionary<string, object> { { "id", id } }, cancellationToken);
        }

        /// <inheritdoc/>
        public Task<bool> ConnectorSupportsSavingAsync(System.Guid id)
        {
            return ConnectorSupportsSavingAsync(id, System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public Task<bool> ConnectorSupportsSavingAsync(System.Guid id, System.Threading.CancellationToken cancellationToken)
        {
            // Same shape again, under the operation "ConnectorSupportsSaving".
            return InvokeAsync<bool>("ConnectorSupportsSaving", new System.Collections.Generic.Dictionary<string, object> { { "id", id } }, cancellationToken);
        }

        /// <inheritdoc/>
        public Task<ObservableCollection<string>> GetConnectorDescriptionAsync(System.Collections.Generic.IEnumerable<string> connectorPlugInId)
        {
            return GetConnectorDescriptionAsync(connectorPlugInId, System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public Task<ObservableCollection<string>> GetConnectorDescriptionAsync(System.Collections.Generic.IEnumerable<string> connectorPlugInId, System.Threading.CancellationToken cancellationToken)
        {
            // Keyed connectorPlugInId, a string sequence rather than a connector Guid. The reply
            // is read back as a collection of strings.
            return InvokeAsync<ObservableCollection<string>>("GetConnectorDescription", new System.Collections.Generic.Dictionary<string, object> { { "connectorPlugInId", connectorPlugInId } }, cancellationToken);
        }
    }
}
