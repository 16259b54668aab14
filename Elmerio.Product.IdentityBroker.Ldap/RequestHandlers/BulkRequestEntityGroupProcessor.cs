/*
 * Groups consecutive bulk LDAP requests that share an operation type and a parent DN, and sends
 * each group as one batch call to the adapter serving that parent DN. AddForGrouping compares each
 * incoming request with the open group; a change of type or parent, or an entity already in the
 * group, flushes the group and starts a new one. Flushing picks a processor from a type-keyed
 * table, updates adapter report counters and writes an OtherError result into the Response of each
 * failed request. FinalizeProcessing must be called after the last request so the final group is
 * flushed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using ZenmeDor;
using ZenmeDor.IO;
using Elmerio.Product.IdentityBroker.RequestHandlers.Handlers;
using Elmerio.Product.IdentityBroker.Rfc2251;

namespace Elmerio.Product.IdentityBroker.RequestHandlers
{
    public class BulkRequestEntityGroupProcessor
    {
        /// <summary>
        /// Previous values describe the open group. They change only when a new group starts, and
        /// every processor reads _PreviousParentDN to choose its adapter.
        /// </summary>
        private IDistinguishedName _PreviousParentDN;

        private LogicalRequestType _PreviousOpType;

        /// <summary>
        /// Current values are overwritten for each incoming request and are only compared against
        /// the previous ones.
        /// </summary>
        private IDistinguishedName _CurrentParentDN;
        private LogicalRequestType _CurrentOpType;

        private readonly IDictionary<IRequestHandlerReportKey, IRequestHandlerReport> _AdapterReports;
        private readonly IAdapterEngine _AdapterEngine;
        private readonly IDictionary<Guid, IHandleRequestCoreRequest> _EntityGroup;
        /// <summary>
        /// Types missing from this table, such as None, fall through in ProcessGroup to an
        /// invalid-request response for every queued entry.
        /// </summary>
        private readonly Dictionary<LogicalRequestType, Func<Task>> _OpProcessors;

        public BulkRequestEntityGroupProcessor(IDictionary<IRequestHandlerReportKey, IRequestHandlerReport> adapterReports, IAdapterEngine adapterEngine)
        {
            _AdapterReports = adapterReports;
            _AdapterEngine = adapterEngine;
            _PreviousParentDN = default(IDistinguishedName);
            _PreviousOpType = LogicalRequestType.None;
            _EntityGroup = new Dictionary<Guid, IHandleRequestCoreRequest>();
            _OpProcessors = new Dictionary<LogicalRequestType, Func<Task>>
            {
                { LogicalRequestType.Add , ProcessGroupedAdds},
                { LogicalRequestType.Modify , ProcessGroupedMods},
                { LogicalRequestType.ModifyDN , ProcessGroupedModDNs},
                { LogicalRequestType.Delete , ProcessGroupedDeletes}
            };
        }

        public async Task AddForGrouping(IHandleRequestCoreRequest coreRequest)
        {
            // Must run before the comparison below so it sees the new request's type and parent.
            UpdateCurrentValues(coreRequest);
            // The ContainsKey check stops Dictionary.Add from throwing on a repeated EntityId; a
            // repeat flushes instead. Example: Modify A, Modify B, Modify A under one parent gives
            // one batch {A, B} and then a new group {A}.
            if (PrevAndCurrentAreEqual() && !_EntityGroup.ContainsKey(coreRequest.Entity.EntityId))
                AddToEntityGroup(coreRequest);
            else
            {
                await ProcessGroupAndStartNewGroup(coreRequest);
            }
        }

        public async Task FinalizeProcessing()
        {
            // With no requests received, the group is empty and nothing is sent.
            if (_EntityGroup.Any())
            {
                // The previous type is the one the open group was started with.
                await ProcessGroup(_PreviousOpType);
            }
        }

        private async Task ProcessGroupAndStartNewGroup(IHandleRequestCoreRequest coreRequest)
        {
            // On the first call the group is empty, so nothing is flushed and only a new group
            // starts.
            if (_EntityGroup.Any())
            {
                await ProcessGroup(_PreviousOpType);
            }
            // Previous values are replaced only after the flush, because the processors read
            // _PreviousParentDN while the flush runs.
            UpdatePreviousValues();
            AddToEntityGroup(coreRequest);
        }

        private async Task ProcessGroup(LogicalRequestType type)
        {
            Func<Task> proc;

            if (_OpProcessors.TryGetValue(type, out proc))
            {
                try
                {
                    // Any exception from the processor, including from the adapter lookup, gives
                    // every entry in the group the exception message as its response, not only the
                    // entries that failed.
                    await proc();
                }
                catch (Exception e)
                {
                    _EntityGroup
                        .Visit(gItem => BuildBulkOpResponse(gItem.Value, e.Message));
                }
            }
            else
            {
                _EntityGroup
                    .Visit(gItem => BuildBulkOpResponse(gItem.Value, LDAPEngineResources.BulkInvalidRequestTypeExceptionMessage));
            }
            // Clearing happens on every path, so the next group starts empty. Responses already
            // written stay on the request objects.
            _EntityGroup.Clear();
        }
        private void AddToEntityGroup(IHandleRequestCoreRequest coreRequest)
        {
            // Entries are keyed by EntityId, so a repeated entity closes the current group in
            // AddForGrouping before it is added here.
            _EntityGroup.Add(coreRequest.Entity.EntityId, coreRequest);
        }

        private bool PrevAndCurrentAreEqual()
            => _CurrentOpType.Equals(_PreviousOpType)
                && _CurrentParentDN.Equals(_PreviousParentDN);

        private void UpdatePreviousValues()
        {
            _PreviousOpType = _CurrentOpType;
            _PreviousParentDN = _CurrentParentDN;
        }

        private void UpdateCurrentValues(IHandleRequestCoreRequest coreRequest)
        {
            _CurrentOpType = coreRequest.Request.RequestType;
            _CurrentParentDN = coreRequest.Entity.DN.GetParent();
        }

        private async Task ProcessGroupedAdds()
        {
            // One adapter serves the whole batch, since all entries share this parent DN.
            IOperationalAdapter adapter = _AdapterEngine.AdapterByDn(_PreviousParentDN);

            var adds = await adapter.Adapter
                                    .AddEntitiesAsync(_EntityGroup.Select(item => item.Value.Entity));
            UpdateReports(RequestHandlerAdapterReportStatistics.AddEntity,
                            adapter.Configuration.Id,
                            adds.Successful.Count(),
                            adds.Failures.Count());
            ConvertFailuresToBulkOpResults(adds.Failures);
        }

        private async Task ProcessGroupedMods()
        {
            IOperationalAdapter adapter = _AdapterEngine.AdapterByDn(_PreviousParentDN);

            var mods = await adapter.Adapter
                                         .UpdateEntitiesAsync(_EntityGroup.Select(item => item.Value.Entity));
            UpdateReports(RequestHandlerAdapterReportStatistics.ModifyEntity,
                            adapter.Configuration.Id,
                            mods.Successful.Count(),
                            mods.Failures.Count());
            ConvertFailuresToBulkOpResults(mods.Failures);
        }

        private async Task ProcessGroupedModDNs()
        {
            IOperationalAdapter adapter = _AdapterEngine.AdapterByDn(_PreviousParentDN);

            // Renames use the same update call as modifies but are counted under RenameEntity.
            var rns = await adapter.Adapter
                                        .UpdateEntitiesAsync(_EntityGroup.Select(item => item.Value.Entity));
            UpdateReports(RequestHandlerAdapterReportStatistics.RenameEntity,
                            adapter.Configuration.Id,
                            rns.Successful.Count(),
                            rns.Failures.Count());
            ConvertFailuresToBulkOpResults(rns.Failures);
        }

        private async Task ProcessGroupedDeletes()
        {
            IOperationalAdapter adapter = _AdapterEngine.AdapterByDn(_PreviousParentDN);

            // Deletes pass only the entity ids, so failures come back keyed by Guid and need the
            // separate converter below.
            var dels = await adapter.Adapter
                                    .DeleteEntitiesAsync(_EntityGroup.Keys);
            UpdateReports(RequestHandlerAdapterReportStatistics.DeleteEntity,
                            adapter.Configuration.Id,
                            dels.Successful.Count(),
                            dels.Failures.Count());
            ConvertDeleteFailuresToBulkOpResult(dels.Failures);
        }

        private void UpdateReports(RequestHandlerAdapterReportStatistics toInc, Guid adapterId, int success, int fail)
        {
            // A zero count skips the report call, so a batch with no failures leaves the Fail
            // counter untouched.
            if (success > 0)
                ReportIncrementer.UpdateAdapterReport(_AdapterReports, adapterId, toInc, success);

            if (fail > 0)
                ReportIncrementer.UpdateAdapterReport(_AdapterReports,
                                                        adapterId,
                                                        RequestHandlerAdapterReportStatistics.Fail,
                                                        fail);
        }

        /// <summary>
        /// Failures are matched back to their requests by EntityId, so each failed entity must be
        /// one of the batch entries.
        /// </summary>
        private void ConvertFailuresToBulkOpResults(IEnumerable<KeyValuePair<IAdapterEntity, Exception>> failures)
                    => failures.Visit(failure => BuildBulkOpResponse(_EntityGroup[failure.Key.EntityId], failure.Value));

        private void ConvertDeleteFailuresToBulkOpResult(IEnumerable<KeyValuePair<Guid, Exception>> failures)
                    => failures.Visit(failure => BuildBulkOpResponse(_EntityGroup[failure.Key], failure.Value));

        private void BuildBulkOpResponse(IHandleRequestCoreRequest coreRequest, Exception exception)
        {
            // ToString includes the exception type and stack trace, unlike the catch path in
            // ProcessGroup, which passes only the message.
            BuildBulkOpResponse(coreRequest, exception.ToString());
        }

        private void BuildBulkOpResponse(IHandleRequestCoreRequest coreRequest, string message)
        {
            // Replaces the response with an OtherError result carrying the request DN and the
            // message, and keeps the Identifier of the response already set. The cast requires
            // that existing Response to be an RfcLdapResult.
            coreRequest.Response = new RfcLdapResult(RfcLDAPResultCode.OtherError,
                                                        (RfcLdapDN)coreRequest.Request.RequestDN,
                                                        (RfcLdapString)message)
            {
                Identifier = ((RfcLdapResult)coreRequest.Response).Identifier
            };
        }
    }
}
