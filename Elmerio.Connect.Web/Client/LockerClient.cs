/*
 * Turns each Locker operation of the Identity Broker API into a pair of overloads that share one
 * path. The token-less overload calls its twin with CancellationToken.None. The twin builds a
 * dictionary of named arguments and returns the task from the inherited InvokeAsync without
 * awaiting it. Reads use the generic InvokeAsync<T> with the expected result type, which ranges
 * from single configurations and schemas to collections and a FileResponse image. Writes use the
 * non-generic form and yield only completion. Schema edits address a locker by lockerId and a
 * schema row by a second Guid.
 */
namespace Elmerio.Connect.Web.Client
{
    using System = global::System;

    /// <summary>
    /// HTTP/JSON client of the Identity Broker API "Locker" operations: each operation is a POST to
    /// <c>{apiAddress}/api/Locker/{operation}</c> whose body holds the named arguments.
    /// </summary>
    public partial class LockerClient : ApiClientBase, ILockerClient
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="LockerClient"/> class.
        /// </summary>
        /// <param name="baseUrl">The base address of the Identity Broker API.</param>
        public LockerClient(string baseUrl)
            : base(baseUrl, "Locker")
        {
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task<System.Collections.ObjectModel.ObservableCollection<Elmerio.Product.Plus.LockerRemotingInformation>> GetLockerConfigurationsAsync()
        {
            // Forwards with CancellationToken.None; the returned task is the twin's task itself,
            // since nothing here awaits it.
            return GetLockerConfigurationsAsync(System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task<System.Collections.ObjectModel.ObservableCollection<Elmerio.Product.Plus.LockerRemotingInformation>> GetLockerConfigurationsAsync(System.Threading.CancellationToken cancellationToken)
        {
            // With no arguments, an empty dictionary is sent.
            // ObservableCollection<LockerRemotingInformation> is the type argument given to
            // InvokeAsync<T> for the result.
            return InvokeAsync<System.Collections.ObjectModel.ObservableCollection<Elmerio.Product.Plus.LockerRemotingInformation>>("GetLockerConfigurations", new System.Collections.Generic.Dictionary<string, object>(), cancellationToken);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task<Elmerio.Product.Plus.LockerRemotingInformation> GetLockerConfigurationAsync(System.Guid id)
        {
            // Passes CancellationToken.None; use the other overload where a page or request needs
            // to be able to abandon the call.
            return GetLockerConfigurationAsync(id, System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task<Elmerio.Product.Plus.LockerRemotingInformation> GetLockerConfigurationAsync(System.Guid id, System.Threading.CancellationToken cancellationToken)
        {
            // Fetches one configuration by its Guid under the key "id". The locker-level delete,
            // clear and comment operations below use the same key, while the schema operations use
            // "lockerId".
            return InvokeAsync<Elmerio.Product.Plus.LockerRemotingInformation>("GetLockerConfiguration", new System.Collections.Generic.Dictionary<string, object> { { "id", id } }, cancellationToken);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task<System.Collections.ObjectModel.ObservableCollection<Elmerio.Product.Plus.LockerSchemaTypeValuePair>> GetLockerSchemaTypesAsync(System.Guid lockerId)
        {
            // Forwards the locker Guid with CancellationToken.None.
            return GetLockerSchemaTypesAsync(lockerId, System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task<System.Collections.ObjectModel.ObservableCollection<Elmerio.Product.Plus.LockerSchemaTypeValuePair>> GetLockerSchemaTypesAsync(System.Guid lockerId, System.Threading.CancellationToken cancellationToken)
        {
            // The key is "lockerId" here, unlike the "id" used by GetLockerConfiguration, though
            // both carry a locker's Guid. The key text, not the C# parameter name, decides the
            // argument name sent.
            return InvokeAsync<System.Collections.ObjectModel.ObservableCollection<Elmerio.Product.Plus.LockerSchemaTypeValuePair>>("GetLockerSchemaTypes", new System.Collections.Generic.Dictionary<string, object> { { "lockerId", lockerId } }, cancellationToken);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task AddLockerAsync(Elmerio.Product.Plus.LockerRemotingInformation lockerConfiguration)
        {
            return AddLockerAsync(lockerConfiguration, System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task AddLockerAsync(Elmerio.Product.Plus.LockerRemotingInformation lockerConfiguration, System.Threading.CancellationToken cancellationToken)
        {
            // This uses the non-generic InvokeAsync, so the task carries no value and nothing
            // about the added locker comes back from this call.
            return InvokeAsync("AddLocker", new System.Collections.Generic.Dictionary<string, object> { { "lockerConfiguration", lockerConfiguration } }, cancellationToken);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task UpdateLockerAsync(Elmerio.Product.Plus.LockerRemotingInformation lockerConfiguration)
        {
            return UpdateLockerAsync(lockerConfiguration, System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task UpdateLockerAsync(Elmerio.Product.Plus.LockerRemotingInformation lockerConfiguration, System.Threading.CancellationToken cancellationToken)
        {
            // Sends the whole LockerRemotingInformation object under "lockerConfiguration", the
            // same key AddLocker uses; the two calls differ only in operation name.
            return InvokeAsync("UpdateLocker", new System.Collections.Generic.Dictionary<string, object> { { "lockerConfiguration", lockerConfiguration } }, cancellationToken);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task DeleteLockerAsync(System.Guid id)
        {
            // Forwards with CancellationToken.None, so a delete started through this overload
            // cannot be cancelled by the caller.
            return DeleteLockerAsync(id, System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task DeleteLockerAsync(System.Guid id, System.Threading.CancellationToken cancellationToken)
        {
            // Key "id" carries the locker Guid; the client does not check that the locker exists
            // before sending.
            return InvokeAsync("DeleteLocker", new System.Collections.Generic.Dictionary<string, object> { { "id", id } }, cancellationToken);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task ClearLockerAsync(System.Guid id)
        {
            // CancellationToken.None here means a clear, once started, cannot be cancelled from
            // this overload.
            return ClearLockerAsync(id, System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task ClearLockerAsync(System.Guid id, System.Threading.CancellationToken cancellationToken)
        {
            // Sends the same single-argument dictionary as DeleteLocker. The operation name alone
            // separates clearing a locker from deleting it, so this string must not drift toward
            // the other.
            return InvokeAsync("ClearLocker", new System.Collections.Generic.Dictionary<string, object> { { "id", id } }, cancellationToken);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task<System.Collections.ObjectModel.ObservableCollection<string>> GetLockerCommentAsync(System.Guid id)
        {
            return GetLockerCommentAsync(id, System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task<System.Collections.ObjectModel.ObservableCollection<string>> GetLockerCommentAsync(System.Guid id, System.Threading.CancellationToken cancellationToken)
        {
            // The comment comes back as an ObservableCollection<string>, matching the string
            // sequence SetLockerComment takes.
            return InvokeAsync<System.Collections.ObjectModel.ObservableCollection<string>>("GetLockerComment", new System.Collections.Generic.Dictionary<string, object> { { "id", id } }, cancellationToken);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task SetLockerCommentAsync(System.Guid id, System.Collections.Generic.IEnumerable<string> comment)
        {
            // Forwards the comment sequence unchanged, together with CancellationToken.None.
            return SetLockerCommentAsync(id, comment, System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task SetLockerCommentAsync(System.Guid id, System.Collections.Generic.IEnumerable<string> comment, System.Threading.CancellationToken cancellationToken)
        {
            // The comment sequence is stored in the dictionary as given, and null is stored as is.
            // Nothing here enumerates or copies it, so a lazy sequence is still unevaluated when
            // the dictionary reaches InvokeAsync.
            return InvokeAsync("SetLockerComment", new System.Collections.Generic.Dictionary<string, object> { { "id", id }, { "comment", comment } }, cancellationToken);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task AddLockerSchemaRowAsync(System.Guid lockerId, Elmerio.Product.IdentityBroker.EntitySchemaFieldDefinitionConfiguration entitySchemaRowConfiguration)
        {
            return AddLockerSchemaRowAsync(lockerId, entitySchemaRowConfiguration, System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task AddLockerSchemaRowAsync(System.Guid lockerId, Elmerio.Product.IdentityBroker.EntitySchemaFieldDefinitionConfiguration entitySchemaRowConfiguration, System.Threading.CancellationToken cancellationToken)
        {
            // Adds one schema row. The lockerId picks the locker, and the whole
            // EntitySchemaFieldDefinitionConfiguration goes under "entitySchemaRowConfiguration",
            // the same key UpdateLockerSchemaRow uses.
            return InvokeAsync("AddLockerSchemaRow", new System.Collections.Generic.Dictionary<string, object> { { "lockerId", lockerId }, { "entitySchemaRowConfiguration", entitySchemaRowConfiguration } }, cancellationToken);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task UpdateLockerSchemaAsync(System.Guid lockerId, Elmerio.Product.IdentityBroker.RemotingEntitySchemaConfiguration schemaConfiguration)
        {
            return UpdateLockerSchemaAsync(lockerId, schemaConfiguration, System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task UpdateLockerSchemaAsync(System.Guid lockerId, Elmerio.Product.IdentityBroker.RemotingEntitySchemaConfiguration schemaConfiguration, System.Threading.CancellationToken cancellationToken)
        {
            // Sends a whole RemotingEntitySchemaConfiguration in one request, whereas the row
            // operations below each send one row or one property of a row.
            return InvokeAsync("UpdateLockerSchema", new System.Collections.Generic.Dictionary<string, object> { { "lockerId", lockerId }, { "schemaConfiguration", schemaConfiguration } }, cancellationToken);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task UpdateLockerSchemaRowAsync(System.Guid lockerId, Elmerio.Product.IdentityBroker.EntitySchemaFieldDefinitionConfiguration entitySchemaRowConfiguration)
        {
            return UpdateLockerSchemaRowAsync(lockerId, entitySchemaRowConfiguration, System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task UpdateLockerSchemaRowAsync(System.Guid lockerId, Elmerio.Product.IdentityBroker.EntitySchemaFieldDefinitionConfiguration entitySchemaRowConfiguration, System.Threading.CancellationToken cancellationToken)
        {
            // Uses the same two keys as AddLockerSchemaRow; only the operation name differs.
            return InvokeAsync("UpdateLockerSchemaRow", new System.Collections.Generic.Dictionary<string, object> { { "lockerId", lockerId }, { "entitySchemaRowConfiguration", entitySchemaRowConfiguration } }, cancellationToken);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task UpdateLockerSchemaRowNameAsync(System.Guid lockerId, System.Guid rowId, string updatedName)
        {
            // Forwards all three values and CancellationToken.None; the overload pair keeps the
            // argument order lockerId, rowId, value.
            return UpdateLockerSchemaRowNameAsync(lockerId, rowId, updatedName, System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task UpdateLockerSchemaRowNameAsync(System.Guid lockerId, System.Guid rowId, string updatedName, System.Threading.CancellationToken cancellationToken)
        {
            // The row-property operations share a pattern of three keys: "lockerId", "rowId" and
            // one key for the new value, here the string "updatedName".
            return InvokeAsync("UpdateLockerSchemaRowName", new System.Collections.Generic.Dictionary<string, object> { { "lockerId", lockerId }, { "rowId", rowId }, { "updatedName", updatedName } }, cancellationToken);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task UpdateLockerSchemaRowKeyAsync(System.Guid lockerId, System.Guid rowId, bool key)
        {
            return UpdateLockerSchemaRowKeyAsync(lockerId, rowId, key, System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task UpdateLockerSchemaRowKeyAsync(System.Guid lockerId, System.Guid rowId, bool key, System.Threading.CancellationToken cancellationToken)
        {
            // The bool is boxed into the dictionary under "key". The caller passes true or false
            // explicitly, and nothing here reads or flips the current value.
            return InvokeAsync("UpdateLockerSchemaRowKey", new System.Collections.Generic.Dictionary<string, object> { { "lockerId", lockerId }, { "rowId", rowId }, { "key", key } }, cancellationToken);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task UpdateLockerSchemaRowRequiredAsync(System.Guid lockerId, System.Guid rowId, bool required)
        {
            return UpdateLockerSchemaRowRequiredAsync(lockerId, rowId, required, System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task UpdateLockerSchemaRowRequiredAsync(System.Guid lockerId, System.Guid rowId, bool required, System.Threading.CancellationToken cancellationToken)
        {
            // Same shape as UpdateLockerSchemaRowKey, with the value under "required".
            return InvokeAsync("UpdateLockerSchemaRowRequired", new System.Collections.Generic.Dictionary<string, object> { { "lockerId", lockerId }, { "rowId", rowId }, { "required", required } }, cancellationToken);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task UpdateLockerSchemaRowReadOnlyAsync(System.Guid lockerId, System.Guid rowId, bool readOnly)
        {
            return UpdateLockerSchemaRowReadOnlyAsync(lockerId, rowId, readOnly, System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task UpdateLockerSchemaRowReadOnlyAsync(System.Guid lockerId, System.Guid rowId, bool readOnly, System.Threading.CancellationToken cancellationToken)
        {
            // Same shape again, with the value under "readOnly". Each of these flag operations
            // sends one flag, so setting several flags on one row takes several requests.
            return InvokeAsync("UpdateLockerSchemaRowReadOnly", new System.Collections.Generic.Dictionary<string, object> { { "lockerId", lockerId }, { "rowId", rowId }, { "readOnly", readOnly } }, cancellationToken);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task UpdateLockerSchemaRowFactoryNameAsync(System.Guid lockerId, System.Guid rowId, System.Collections.Generic.IEnumerable<string> rowFactoryName)
        {
            return UpdateLockerSchemaRowFactoryNameAsync(lockerId, rowId, rowFactoryName, System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task UpdateLockerSchemaRowFactoryNameAsync(System.Guid lockerId, System.Guid rowId, System.Collections.Generic.IEnumerable<string> rowFactoryName, System.Threading.CancellationToken cancellationToken)
        {
            // The factory name travels as a string sequence under "rowFactoryName", not as a
            // single string like "updatedName" above.
            return InvokeAsync("UpdateLockerSchemaRowFactoryName", new System.Collections.Generic.Dictionary<string, object> { { "lockerId", lockerId }, { "rowId", rowId }, { "rowFactoryName", rowFactoryName } }, cancellationToken);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task CopyLockerSchemaRowAsync(System.Guid lockerId, System.Guid schemaRowKey, System.Collections.Generic.IEnumerable<string> fieldName)
        {
            // Forwards lockerId, schemaRowKey and fieldName in that order, with
            // CancellationToken.None.
            return CopyLockerSchemaRowAsync(lockerId, schemaRowKey, fieldName, System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task CopyLockerSchemaRowAsync(System.Guid lockerId, System.Guid schemaRowKey, System.Collections.Generic.IEnumerable<string> fieldName, System.Threading.CancellationToken cancellationToken)
        {
            // Copies a row identified by "schemaRowKey", with the new field name as a string
            // sequence under "fieldName". The row Guid key is named schemaRowKey here, schemaKey
            // in DeleteLockerSchemaRow and rowId in the property updates.
            return InvokeAsync("CopyLockerSchemaRow", new System.Collections.Generic.Dictionary<string, object> { { "lockerId", lockerId }, { "schemaRowKey", schemaRowKey }, { "fieldName", fieldName } }, cancellationToken);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task DeleteLockerSchemaRowAsync(System.Guid lockerId, System.Guid schemaKey)
        {
            return DeleteLockerSchemaRowAsync(lockerId, schemaKey, System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task DeleteLockerSchemaRowAsync(System.Guid lockerId, System.Guid schemaKey, System.Threading.CancellationToken cancellationToken)
        {
            // Removes one row by "schemaKey"; DeleteLockerSchemaRows below takes a sequence of
            // keys in one request.
            return InvokeAsync("DeleteLockerSchemaRow", new System.Collections.Generic.Dictionary<string, object> { { "lockerId", lockerId }, { "schemaKey", schemaKey } }, cancellationToken);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task DeleteLockerSchemaRowsAsync(System.Guid lockerId, System.Collections.Generic.IEnumerable<System.Guid> schemaKeys)
        {
            // Forwards the keys sequence as is, with CancellationToken.None.
            return DeleteLockerSchemaRowsAsync(lockerId, schemaKeys, System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task DeleteLockerSchemaRowsAsync(System.Guid lockerId, System.Collections.Generic.IEnumerable<System.Guid> schemaKeys, System.Threading.CancellationToken cancellationToken)
        {
            // The Guid sequence is placed in the dictionary without enumeration or copying; an
            // empty sequence is sent as given rather than skipped.
            return InvokeAsync("DeleteLockerSchemaRows", new System.Collections.Generic.Dictionary<string, object> { { "lockerId", lockerId }, { "schemaKeys", schemaKeys } }, cancellationToken);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task<Elmerio.Product.IdentityBroker.RemotingEntitySchemaConfiguration> GetLockerSchemaConfigurationAsync(System.Guid lockerId)
        {
            return GetLockerSchemaConfigurationAsync(lockerId, System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task<Elmerio.Product.IdentityBroker.RemotingEntitySchemaConfiguration> GetLockerSchemaConfigurationAsync(System.Guid lockerId, System.Threading.CancellationToken cancellationToken)
        {
            // Returns the locker's schema as a RemotingEntitySchemaConfiguration, the type
            // UpdateLockerSchema sends, so a read, edit and write round trip uses one type.
            return InvokeAsync<Elmerio.Product.IdentityBroker.RemotingEntitySchemaConfiguration>("GetLockerSchemaConfiguration", new System.Collections.Generic.Dictionary<string, object> { { "lockerId", lockerId } }, cancellationToken);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task<FileResponse> GetLockerImageAsync(System.Guid linkId)
        {
            // Passes CancellationToken.None, so an image download through this overload cannot be
            // cancelled by the caller.
            return GetLockerImageAsync(linkId, System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task<FileResponse> GetLockerImageAsync(System.Guid linkId, System.Threading.CancellationToken cancellationToken)
        {
            // Unlike the other reads, the result type is FileResponse; the locker Guid travels
            // under "linkId", matching the parameter name.
            return InvokeAsync<FileResponse>("GetLockerImage", new System.Collections.Generic.Dictionary<string, object> { { "linkId", linkId } }, cancellationToken);
        }
    }
}
