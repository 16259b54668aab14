/*
 * Times each locker operation in a MiniProfiler step by forwarding the call to an inner
 * ILockerClient supplied at construction. Every method has the same shape: open a step named after
 * the method, await the inner call inside a using block, then return its result or let its
 * exception escape, with the step closed either way. The overloads with and without a
 * CancellationToken share one step name and differ only in whether the token is forwarded. The
 * only state is the readonly inner client, and the profiler is looked up on each call, so an
 * instance holds nothing tied to a particular request.
 */
namespace Elmerio.Connect.Web.Client
{
    #region Using Directives

    using System;
    using StackExchange.Profiling;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Threading;
    using System.Threading.Tasks;
    using Elmerio.Product;
    using Elmerio.Product.IdentityBroker;
    using Elmerio.Product.Plus;

    #endregion

    /// <summary>
    /// Decorator over an ILockerClient that times every configuration, schema, comment and image
    /// call with a MiniProfiler step. It adds no validation of its own, and exceptions from the
    /// inner client pass straight through.
    /// </summary>
    public class ProfiledLockerClient : ILockerClient
    {
        /// <summary>
        /// Every method forwards to this field. It is readonly and assigned only in the
        /// constructor, so it stays the same instance for the wrapper's whole lifetime and can be
        /// read from concurrent calls without coordination.
        /// </summary>
        private readonly ILockerClient _LockerClient;
        #region Property Members

        /// <summary>
        /// Evaluated per call because the current profiler is tied to the request in progress and
        /// must not be cached across requests.
        /// </summary>
        private StackExchange.Profiling.MiniProfiler Profiler
        {
            get
            {
                // MiniProfiler.Current is null when no profiling session has started. The Step
                // extension then yields null, and a C# using statement accepts a null resource and
                // skips disposal, so the calls below still run, just without timing.
                return StackExchange.Profiling.MiniProfiler.Current;
            }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// A null inner client is rejected here, so no method needs to guard against it later.
        /// </summary>
        public ProfiledLockerClient(ILockerClient lockerClient)
        {
            // The check runs before the assignment, so a failed construction never yields an
            // instance with a null field. nameof keeps the reported parameter name in step with
            // the signature if the parameter is renamed.
            if (lockerClient == null) throw new ArgumentNullException(nameof(lockerClient));

            _LockerClient = lockerClient;
        }

        #endregion
        #region Methods

        public async Task<ObservableCollection<LockerRemotingInformation>> GetLockerConfigurationsAsync()
        {
            // Awaiting inside the using block keeps the step open for the whole request; returning
            // the task without awaiting would end the step before the work completes.
            using (Profiler.Step("GetLockerConfigurationsAsync"))
            {
                // With ConfigureAwait(false), the rest of this method runs on whichever thread
                // completes the inner task rather than on the captured context. That remainder is
                // only the disposal of the step.
                return await _LockerClient.GetLockerConfigurationsAsync().ConfigureAwait(false);
            }
        }

        /// <summary>
        /// The token is only forwarded and never checked here. A cancellation therefore surfaces as
        /// whatever the inner task throws, and it propagates after the step has been closed.
        /// </summary>
        public async Task<ObservableCollection<LockerRemotingInformation>> GetLockerConfigurationsAsync(CancellationToken cancellationToken)
        {
            using (Profiler.Step("GetLockerConfigurationsAsync"))
            {
                return await _LockerClient.GetLockerConfigurationsAsync(cancellationToken).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// The result is returned as the same reference the inner task produced. The wrapper
        /// neither inspects nor copies it, so a null result reaches the caller as null.
        /// </summary>
        public async Task<LockerRemotingInformation> GetLockerConfigurationAsync(Guid id)
        {
            using (Profiler.Step("GetLockerConfigurationAsync"))
            {
                return await _LockerClient.GetLockerConfigurationAsync(id).ConfigureAwait(false);
            }
        }

        public async Task<LockerRemotingInformation> GetLockerConfigurationAsync(Guid id, CancellationToken cancellationToken)
        {
            using (Profiler.Step("GetLockerConfigurationAsync"))
            {
                return await _LockerClient.GetLockerConfigurationAsync(id, cancellationToken).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Step names are string literals that match the method names. Renaming a method does not
        /// change its label, so the profiler output keeps the old name until the literal is edited
        /// as well.
        /// </summary>
        public async Task<ObservableCollection<LockerSchemaTypeValuePair>> GetLockerSchemaTypesAsync(Guid lockerId)
        {
            using (Profiler.Step("GetLockerSchemaTypesAsync"))
            {
                return await _LockerClient.GetLockerSchemaTypesAsync(lockerId).ConfigureAwait(false);
            }
        }

        public async Task<ObservableCollection<LockerSchemaTypeValuePair>> GetLockerSchemaTypesAsync(Guid lockerId, CancellationToken cancellationToken)
        {
            using (Profiler.Step("GetLockerSchemaTypesAsync"))
            {
                return await _LockerClient.GetLockerSchemaTypesAsync(lockerId, cancellationToken).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Calls with no return value are still awaited inside the step, so their timing and any
        /// exception belong to this step.
        /// </summary>
        public async Task AddLockerAsync(LockerRemotingInformation lockerConfiguration)
        {
            using (Profiler.Step("AddLockerAsync"))
            {
                await _LockerClient.AddLockerAsync(lockerConfiguration).ConfigureAwait(false);
            }
        }

        public async Task AddLockerAsync(LockerRemotingInformation lockerConfiguration, CancellationToken cancellationToken)
        {
            using (Profiler.Step("AddLockerAsync"))
            {
                await _LockerClient.AddLockerAsync(lockerConfiguration, cancellationToken).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// The configuration object goes to the inner client as received, with no null check here.
        /// Any rejection of a null or incomplete configuration comes from the inner client, after
        /// the step has started.
        /// </summary>
        public async Task UpdateLockerAsync(LockerRemotingInformation lockerConfiguration)
        {
            using (Profiler.Step("UpdateLockerAsync"))
            {
                await _LockerClient.UpdateLockerAsync(lockerConfiguration).ConfigureAwait(false);
            }
        }

        public async Task UpdateLockerAsync(LockerRemotingInformation lockerConfiguration, CancellationToken cancellationToken)
        {
            using (Profiler.Step("UpdateLockerAsync"))
            {
                await _LockerClient.UpdateLockerAsync(lockerConfiguration, cancellationToken).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// The id is forwarded as given, including Guid.Empty. Whether such an id is rejected is
        /// decided by the inner client, not by this wrapper.
        /// </summary>
        public async Task DeleteLockerAsync(Guid id)
        {
            using (Profiler.Step("DeleteLockerAsync"))
            {
                await _LockerClient.DeleteLockerAsync(id).ConfigureAwait(false);
            }
        }

        public async Task DeleteLockerAsync(Guid id, CancellationToken cancellationToken)
        {
            using (Profiler.Step("DeleteLockerAsync"))
            {
                await _LockerClient.DeleteLockerAsync(id, cancellationToken).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Clear and Delete are timed under separate labels. Clearing and then deleting the same id
        /// therefore appears as two distinct steps, one per call, and not as one combined timing.
        /// </summary>
        public async Task ClearLockerAsync(Guid id)
        {
            using (Profiler.Step("ClearLockerAsync"))
            {
                await _LockerClient.ClearLockerAsync(id).ConfigureAwait(false);
            }
        }

        public async Task ClearLockerAsync(Guid id, CancellationToken cancellationToken)
        {
            using (Profiler.Step("ClearLockerAsync"))
            {
                await _LockerClient.ClearLockerAsync(id, cancellationToken).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// The comment comes back as an ObservableCollection of strings, which is itself an
        /// IEnumerable of strings, so it can be handed straight to SetLockerCommentAsync. A
        /// read-then-write round trip records two separate steps.
        /// </summary>
        public async Task<ObservableCollection<string>> GetLockerCommentAsync(Guid id)
        {
            using (Profiler.Step("GetLockerCommentAsync"))
            {
                return await _LockerClient.GetLockerCommentAsync(id).ConfigureAwait(false);
            }
        }

        public async Task<ObservableCollection<string>> GetLockerCommentAsync(Guid id, CancellationToken cancellationToken)
        {
            using (Profiler.Step("GetLockerCommentAsync"))
            {
                return await _LockerClient.GetLockerCommentAsync(id, cancellationToken).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// The comment sequence goes to the inner client exactly as received; this wrapper neither
        /// enumerates nor copies it.
        /// </summary>
        public async Task SetLockerCommentAsync(Guid id, IEnumerable<string> comment)
        {
            using (Profiler.Step("SetLockerCommentAsync"))
            {
                await _LockerClient.SetLockerCommentAsync(id, comment).ConfigureAwait(false);
            }
        }

        public async Task SetLockerCommentAsync(Guid id, IEnumerable<string> comment, CancellationToken cancellationToken)
        {
            using (Profiler.Step("SetLockerCommentAsync"))
            {
                // The sequence may be lazy. If the inner client enumerates it before its task
                // completes, the cost of any deferred query is counted inside this step's timing.
                await _LockerClient.SetLockerCommentAsync(id, comment, cancellationToken).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Each schema-row operation has its own step name, so individual edits can be told apart
        /// in the profiler output.
        /// </summary>
        public async Task AddLockerSchemaRowAsync(Guid lockerId, EntitySchemaFieldDefinitionConfiguration entitySchemaRowConfiguration)
        {
            using (Profiler.Step("AddLockerSchemaRowAsync"))
            {
                await _LockerClient.AddLockerSchemaRowAsync(lockerId, entitySchemaRowConfiguration).ConfigureAwait(false);
            }
        }

        public async Task AddLockerSchemaRowAsync(Guid lockerId, EntitySchemaFieldDefinitionConfiguration entitySchemaRowConfiguration, CancellationToken cancellationToken)
        {
            using (Profiler.Step("AddLockerSchemaRowAsync"))
            {
                await _LockerClient.AddLockerSchemaRowAsync(lockerId, entitySchemaRowConfiguration, cancellationToken).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Replacing the whole schema is timed under its own label, separate from the per-row
        /// updates below. One call here is one step, however many rows the configuration carries.
        /// </summary>
        public async Task UpdateLockerSchemaAsync(Guid lockerId, RemotingEntitySchemaConfiguration schemaConfiguration)
        {
            using (Profiler.Step("UpdateLockerSchemaAsync"))
            {
                await _LockerClient.UpdateLockerSchemaAsync(lockerId, schemaConfiguration).ConfigureAwait(false);
            }
        }

        public async Task UpdateLockerSchemaAsync(Guid lockerId, RemotingEntitySchemaConfiguration schemaConfiguration, CancellationToken cancellationToken)
        {
            using (Profiler.Step("UpdateLockerSchemaAsync"))
            {
                await _LockerClient.UpdateLockerSchemaAsync(lockerId, schemaConfiguration, cancellationToken).ConfigureAwait(false);
            }
        }

        public async Task UpdateLockerSchemaRowAsync(Guid lockerId, EntitySchemaFieldDefinitionConfiguration entitySchemaRowConfiguration)
        {
            using (Profiler.Step("UpdateLockerSchemaRowAsync"))
            {
                await _LockerClient.UpdateLockerSchemaRowAsync(lockerId, entitySchemaRowConfiguration).ConfigureAwait(false);
            }
        }

        public async Task UpdateLockerSchemaRowAsync(Guid lockerId, EntitySchemaFieldDefinitionConfiguration entitySchemaRowConfiguration, CancellationToken cancellationToken)
        {
            using (Profiler.Step("UpdateLockerSchemaRowAsync"))
            {
                await _LockerClient.UpdateLockerSchemaRowAsync(lockerId, entitySchemaRowConfiguration, cancellationToken).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// The new name is forwarded exactly as given, with no trimming or validation. Null
        /// handling and length rules belong to the inner client.
        /// </summary>
        public async Task UpdateLockerSchemaRowNameAsync(Guid lockerId, Guid rowId, string updatedName)
        {
            using (Profiler.Step("UpdateLockerSchemaRowNameAsync"))
            {
                await _LockerClient.UpdateLockerSchemaRowNameAsync(lockerId, rowId, updatedName).ConfigureAwait(false);
            }
        }

        public async Task UpdateLockerSchemaRowNameAsync(Guid lockerId, Guid rowId, string updatedName, CancellationToken cancellationToken)
        {
            using (Profiler.Step("UpdateLockerSchemaRowNameAsync"))
            {
                await _LockerClient.UpdateLockerSchemaRowNameAsync(lockerId, rowId, updatedName, cancellationToken).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// The key, required and read-only flags each have their own method and label. Changing all
        /// three on one row takes three calls and shows as three steps, each timed on its own.
        /// </summary>
        public async Task UpdateLockerSchemaRowKeyAsync(Guid lockerId, Guid rowId, bool key)
        {
            using (Profiler.Step("UpdateLockerSchemaRowKeyAsync"))
            {
                await _LockerClient.UpdateLockerSchemaRowKeyAsync(lockerId, rowId, key).ConfigureAwait(false);
            }
        }

        public async Task UpdateLockerSchemaRowKeyAsync(Guid lockerId, Guid rowId, bool key, CancellationToken cancellationToken)
        {
            using (Profiler.Step("UpdateLockerSchemaRowKeyAsync"))
            {
                await _LockerClient.UpdateLockerSchemaRowKeyAsync(lockerId, rowId, key, cancellationToken).ConfigureAwait(false);
            }
        }

        public async Task UpdateLockerSchemaRowRequiredAsync(Guid lockerId, Guid rowId, bool required)
        {
            using (Profiler.Step("UpdateLockerSchemaRowRequiredAsync"))
            {
                await _LockerClient.UpdateLockerSchemaRowRequiredAsync(lockerId, rowId, required).ConfigureAwait(false);
            }
        }

        public async Task UpdateLockerSchemaRowRequiredAsync(Guid lockerId, Guid rowId, bool required, CancellationToken cancellationToken)
        {
            using (Profiler.Step("UpdateLockerSchemaRowRequiredAsync"))
            {
                await _LockerClient.UpdateLockerSchemaRowRequiredAsync(lockerId, rowId, required, cancellationToken).ConfigureAwait(false);
            }
        }

        public async Task UpdateLockerSchemaRowReadOnlyAsync(Guid lockerId, Guid rowId, bool readOnly)
        {
            using (Profiler.Step("UpdateLockerSchemaRowReadOnlyAsync"))
            {
                await _LockerClient.UpdateLockerSchemaRowReadOnlyAsync(lockerId, rowId, readOnly).ConfigureAwait(false);
            }
        }

        public async Task UpdateLockerSchemaRowReadOnlyAsync(Guid lockerId, Guid rowId, bool readOnly, CancellationToken cancellationToken)
        {
            using (Profiler.Step("UpdateLockerSchemaRowReadOnlyAsync"))
            {
                await _LockerClient.UpdateLockerSchemaRowReadOnlyAsync(lockerId, rowId, readOnly, cancellationToken).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// The factory name arrives as a sequence of strings and is forwarded without enumeration,
        /// as with the comment in SetLockerCommentAsync. Any deferred enumeration cost lands in
        /// this step.
        /// </summary>
        public async Task UpdateLockerSchemaRowFactoryNameAsync(Guid lockerId, Guid rowId, IEnumerable<string> rowFactoryName)
        {
            using (Profiler.Step("UpdateLockerSchemaRowFactoryNameAsync"))
            {
                await _LockerClient.UpdateLockerSchemaRowFactoryNameAsync(lockerId, rowId, rowFactoryName).ConfigureAwait(false);
            }
        }

        public async Task UpdateLockerSchemaRowFactoryNameAsync(Guid lockerId, Guid rowId, IEnumerable<string> rowFactoryName, CancellationToken cancellationToken)
        {
            using (Profiler.Step("UpdateLockerSchemaRowFactoryNameAsync"))
            {
                await _LockerClient.UpdateLockerSchemaRowFactoryNameAsync(lockerId, rowId, rowFactoryName, cancellationToken).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Both identifiers and the fieldName sequence reach the inner client unchanged. Only their
        /// order in the argument list matters here, so swapping lockerId and schemaRowKey would
        /// compile but target the wrong values.
        /// </summary>
        public async Task CopyLockerSchemaRowAsync(Guid lockerId, Guid schemaRowKey, IEnumerable<string> fieldName)
        {
            using (Profiler.Step("CopyLockerSchemaRowAsync"))
            {
                await _LockerClient.CopyLockerSchemaRowAsync(lockerId, schemaRowKey, fieldName).ConfigureAwait(false);
            }
        }

        public async Task CopyLockerSchemaRowAsync(Guid lockerId, Guid schemaRowKey, IEnumerable<string> fieldName, CancellationToken cancellationToken)
        {
            using (Profiler.Step("CopyLockerSchemaRowAsync"))
            {
                await _LockerClient.CopyLockerSchemaRowAsync(lockerId, schemaRowKey, fieldName, cancellationToken).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Deleting rows one at a time through this method records one step per row. For example,
        /// removing three rows this way gives three DeleteLockerSchemaRowAsync steps, whereas
        /// DeleteLockerSchemaRowsAsync with the same three keys gives one.
        /// </summary>
        public async Task DeleteLockerSchemaRowAsync(Guid lockerId, Guid schemaKey)
        {
            using (Profiler.Step("DeleteLockerSchemaRowAsync"))
            {
                await _LockerClient.DeleteLockerSchemaRowAsync(lockerId, schemaKey).ConfigureAwait(false);
            }
        }

        public async Task DeleteLockerSchemaRowAsync(Guid lockerId, Guid schemaKey, CancellationToken cancellationToken)
        {
            using (Profiler.Step("DeleteLockerSchemaRowAsync"))
            {
                await _LockerClient.DeleteLockerSchemaRowAsync(lockerId, schemaKey, cancellationToken).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// The bulk delete is timed as a single step, separate from DeleteLockerSchemaRowAsync,
        /// even when only one key is passed.
        /// </summary>
        public async Task DeleteLockerSchemaRowsAsync(Guid lockerId, IEnumerable<Guid> schemaKeys)
        {
            using (Profiler.Step("DeleteLockerSchemaRowsAsync"))
            {
                await _LockerClient.DeleteLockerSchemaRowsAsync(lockerId, schemaKeys).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// An empty key sequence is still forwarded and still timed. Whether it does any work is up
        /// to the inner client, since the keys are never counted here.
        /// </summary>
        public async Task DeleteLockerSchemaRowsAsync(Guid lockerId, IEnumerable<Guid> schemaKeys, CancellationToken cancellationToken)
        {
            using (Profiler.Step("DeleteLockerSchemaRowsAsync"))
            {
                await _LockerClient.DeleteLockerSchemaRowsAsync(lockerId, schemaKeys, cancellationToken).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Reading the schema back after edits is a separate step. In the profiler output, an edit
        /// followed by a refresh shows the write and the read as distinct timings.
        /// </summary>
        public async Task<RemotingEntitySchemaConfiguration> GetLockerSchemaConfigurationAsync(Guid lockerId)
        {
            using (Profiler.Step("GetLockerSchemaConfigurationAsync"))
            {
                return await _LockerClient.GetLockerSchemaConfigurationAsync(lockerId).ConfigureAwait(false);
            }
        }

        public async Task<RemotingEntitySchemaConfiguration> GetLockerSchemaConfigurationAsync(Guid lockerId, CancellationToken cancellationToken)
        {
            using (Profiler.Step("GetLockerSchemaConfigurationAsync"))
            {
                return await _LockerClient.GetLockerSchemaConfigurationAsync(lockerId, cancellationToken).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Unlike the other methods, these image calls await without ConfigureAwait(false), so the
        /// continuation resumes on the captured context.
        /// </summary>
        public async Task<FileResponse> GetLockerImageAsync(Guid linkId)
        {
            using (Profiler.Step("GetLockerImageAsync"))
            {
                // The FileResponse is returned exactly as the inner task produced it; this wrapper
                // does not read, buffer or copy its content.
                return await _LockerClient.GetLockerImageAsync(linkId);
            }
        }

        /// <summary>
        /// Shares its step name with the overload without a token; the cancellation token is passed
        /// on unchanged.
        /// </summary>
        public async Task<FileResponse> GetLockerImageAsync(Guid linkId, CancellationToken cancellationToken)
        {
            using (Profiler.Step("GetLockerImageAsync"))
            {
                // Only the step disposal follows this await, so resuming on the captured context
                // changes where the step is closed but not the response that is returned.
                return await _LockerClient.GetLockerImageAsync(linkId, cancellationToken);
            }
        }
        #endregion
    }
}
