/*
 * Handles an LDAP bulk update extended request inside an active bulk transaction. Each incoming
 * request is stored in the transaction by sequence number, then every queued request the
 * transaction returns is run in order. Update requests are split into individual add, modify,
 * delete and modify-DN operations, and any other queued request ends the transaction. Operations
 * go through a validation pass, cache prepopulation from the adapters, a second validation and
 * transformation pass, and then entity grouping. Per-adapter counts build up in _AdapterReports,
 * fold into the transaction's reports after each update, and become readable through
 * TryRetrieveHandlerReport once a request has been processed.
 */
using ZenmeDor.Collections;
using Elmerio.Product.IdentityBroker.RequestHandlers;
using Elmerio.Product.IdentityBroker.RequestHandlers.Handlers;
using Elmerio.Product.IdentityBroker;
using Elmerio.Product.IdentityBroker.Rfc2251;
using Elmerio.Product.IdentityBroker.Rfc4373;
using ZenmeDor;
using ZenmeDor.IO;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace Elmerio.Product.IdentityBroker
{
    public class BulkUpdateRequestHandler : LDAPRequestHandler
    {
        private readonly ILDAPBulkTransaction _BulkTransaction;
        /// <summary>
        /// Entity cache keyed by DN, shared with every operation handler; DNs from first-pass
        /// validation are preloaded into it and failed adds are evicted from it.
        /// </summary>
        private readonly IThreadsafeDictionary<DistinguishedName, CacheItem<IAdapterEntity>> _EntityCache;
        private readonly IDictionary<LogicalRequestType, ILDAPBulkRequestHandler> _OpHandlers;
        /// <summary>
        /// Holds the reports for the current bulk update; not readonly because ending the
        /// transaction replaces it with the transaction's own reports.
        /// </summary>
        private IDictionary<IRequestHandlerReportKey, IRequestHandlerReport> _AdapterReports;
        /// <summary>
        /// Set once a non-duplicate request has been processed, and gates TryRetrieveHandlerReport.
        /// </summary>
        private bool _IsComplete;

        public BulkUpdateRequestHandler(IAdapterEngine adapterEngine, ILDAPBulkTransaction bulkTransaction, IThreadsafeDictionary<DistinguishedName, CacheItem<IAdapterEntity>> entityCache) : base(adapterEngine)
        {
            _BulkTransaction = bulkTransaction;
            _EntityCache = entityCache;
            _AdapterReports = new Dictionary<IRequestHandlerReportKey, IRequestHandlerReport>();
            _IsComplete = false;

            // One handler per supported operation type; GetHandler answers any other type with an
            // Other result.
            _OpHandlers = new Dictionary<LogicalRequestType, ILDAPBulkRequestHandler>
            {
                {LogicalRequestType.Add, new AddRequestHandler(adapterEngine, entityCache)},
                {LogicalRequestType.Modify, new ModifyRequestHandler(adapterEngine, entityCache)},
                {LogicalRequestType.Delete, new DeleteRequestHandler(adapterEngine, entityCache)},
                {LogicalRequestType.ModifyDN, new ModifyDNRequestHandler(adapterEngine, entityCache)}
            };
        }

        public override async Task<IEnumerable<IRfcLdapMessage>> HandleRequest(IRfcLdapMessage message, CancellationToken token)
        {
            var request = new RfcBulkUpdateRequest(((RfcExtendedRequest)message.GetRequest()).ToArray());

            // Without an active transaction nothing is stored, and a ProtocolError response is
            // returned under the same message id.
            if (!_BulkTransaction.IsActive)
            {
                return LDAPRequestHandler.Package(new RfcBulkUpdateResponse(new RfcLdapResult(RfcLDAPResultCode.ProtocolError,
                    string.Empty, LDAPEngineResources.BulkRequestNoTransactionMessage)), message.MessageId);
            }

            // StoreAndCheckSequenceNumber returns false when the request was already stored; a
            // duplicate produces no response messages at all.
            var isDuplicate = !_BulkTransaction.StoreAndCheckSequenceNumber(request, message.MessageId);
            if (isDuplicate)
            {
                return Enumerable.Empty<IRfcLdapMessage>();
            }

            // Runs every queued request the transaction returns, not only this one, so a single
            // call can answer several earlier requests.
            var seqResults = await ProcessSequentialRequests(_BulkTransaction.GetAllSequentialRequests());
            _IsComplete = true;

            // Each response is wrapped with the int that was stored alongside its request in the
            // transaction.
            return
                seqResults.Select(
                    result => result.Value.Item2.WrapResult(result.Value.Item1));
        }

        public override bool TryRetrieveHandlerReport(out IDictionary<IRequestHandlerReportKey, IRequestHandlerReport> handlerReports)
        {
            // Until HandleRequest finishes a non-duplicate request this yields null and false.
            handlerReports = _IsComplete ? _AdapterReports : null;
            return _IsComplete;
        }

        public override RfcLdapResult InsufficientAccessResponse(Exception exception)
        {
            return new RfcLdapResult(RfcLDAPResultCode.InsufficientAccessRights, string.Empty, exception.Message);
        }
        
        /// <summary>
        /// Adds each source report into the matching report in reportsToUpdate, creating an empty
        /// one when it is missing. With onlyErrs, only NonOpEndingFailures are summed. With
        /// clearSource, Clear is called on each source report after it is added. Source values that
        /// are not RequestHandlerAdapterReport contribute nothing. Example: target failures 1 plus
        /// source failures 2 gives 3.
        /// </summary>
        private void MergeReports(IDictionary<IRequestHandlerReportKey, IRequestHandlerReport> reportsToUpdate, 
            IEnumerable<KeyValuePair<IRequestHandlerReportKey, IRequestHandlerReport>> sourceReports, bool onlyErrs = false, bool clearSource = false)
        {
            foreach (var sourceReport in sourceReports)
            {
                IRequestHandlerReport report;
                if (!reportsToUpdate.TryGetValue(sourceReport.Key, out report))
                {
                    report = new RequestHandlerAdapterReport(sourceReport.Key);
                    reportsToUpdate.Add(new RequestHandlerAdapterReportKey(sourceReport.Key), report);
                }

                var reportToUpdate = report as RequestHandlerAdapterReport;
                var sourceReportResult = sourceReport.Value as RequestHandlerAdapterReport;

                if (reportToUpdate != null && sourceReportResult != null)
                {
                    if (!onlyErrs)
                    {
                        reportToUpdate.EntitiesAdded += sourceReportResult.EntitiesAdded;
                        reportToUpdate.EntitiesDeleted += sourceReportResult.EntitiesDeleted;
                        reportToUpdate.EntitiesModified += sourceReportResult.EntitiesModified;
                        reportToUpdate.EntitiesMoved += sourceReportResult.EntitiesMoved;
                    }
                    reportToUpdate.NonOpEndingFailures += sourceReportResult.NonOpEndingFailures;
                    if (clearSource) sourceReportResult.Clear();
                }
            }
        }

        private async Task<IDictionary<int, Tuple<int, RfcBulkResponseBase>>> ProcessSequentialRequests(IEnumerable<KeyValuePair<int, Tuple<int, IQueuableBulkRequest>>> requests)
        {
            var results = new Dictionary<int, Tuple<int, RfcBulkResponseBase>>();
            foreach (var request in requests)
            {
                // Only the exact RfcBulkUpdateRequest type counts as an update; a subclass or any
                // other queued type falls through to ending the transaction.
                if (request.Value.Item2.GetType() == typeof(RfcBulkUpdateRequest))
                {
                    var result = await ProcessBulkUpdateRequest((RfcBulkUpdateRequest)request.Value.Item2);
                    // Dictionary.Add throws if two queued requests share a key.
                    results.Add(request.Key, new Tuple<int, RfcBulkResponseBase>(request.Value.Item1, result));
                    // Folds this update's per-adapter counts into the transaction totals and
                    // clears the source reports, so the next update does not add them again.
                    MergeReports(_BulkTransaction.TransactionReports, _AdapterReports, clearSource: true);
                    continue;
                }
                
                // Ending the transaction makes the accumulated transaction reports the handler's
                // reports, and records a bulk end response.
                _AdapterReports = _BulkTransaction.TransactionReports;
                _BulkTransaction.EndTransaction();

                results.Add(request.Key, new Tuple<int, RfcBulkResponseBase>(request.Value.Item1, BulkEndRequestHandler.BulkEndRequestResponse()));
            }

            return results;
        }

        private async Task<RfcBulkUpdateResponse> ProcessBulkUpdateRequest(RfcBulkUpdateRequest request)
        {
            var opCollectionConvert = new BulkUpdateRequestToCoreRequestCollectionConverter(1, _BulkTransaction.MaxOperations);
            var opDoneListConvert = new CoreRequestCollectionToOperationResultListConveter();
            // The group processor is given _AdapterReports, so anything it records lands in the
            // reports later merged into the transaction.
            var entityGroupProc = new BulkRequestEntityGroupProcessor(_AdapterReports, this.AdapterEngine);

            var requestList = opCollectionConvert.Transform(request).ToArray();
            // Scratch reports for validation and transformation; only their failure counts reach
            // _AdapterReports.
            var bulkRequestReports = new Dictionary<IRequestHandlerReportKey, IRequestHandlerReport>();

            var seenDnAddsToPrepopulate = new HashSet<DistinguishedName>();

            // First pass: validate every operation and collect uncached DNs returned by
            // FirstPassValidation, so they can be loaded per container before the second pass.
            foreach (var bulkRequest in requestList)
            {
                ILDAPBulkRequestHandler handler;
                // Unsupported operations get an Other response and are skipped. Guid.Empty is used
                // because the adapter is not read in this pass.
                if (!GetHandler(bulkRequest, Guid.Empty, bulkRequestReports, out handler))
                    continue;

                var addDN = handler.FirstPassValidation(bulkRequest, bulkRequestReports) as DistinguishedName;
                if (addDN != null && !_EntityCache.ContainsKey(addDN)) seenDnAddsToPrepopulate.Add(addDN);
            }

            PrepopulateFromDnCollection(this.AdapterEngine, seenDnAddsToPrepopulate);

            foreach (var bulkRequest in requestList)
            {
                // Operations with no resolved adapter are reported under Guid.Empty.
                var adapterId = bulkRequest.Adapter == null ? Guid.Empty : bulkRequest.Adapter.Configuration.Id;

                ILDAPBulkRequestHandler handler;

                if (!GetHandler(bulkRequest, adapterId, bulkRequestReports, out handler))
                    continue;

                handler.SecondPassValidation(bulkRequest, bulkRequestReports, true);
                handler.ApplyTransformation(bulkRequest, bulkRequestReports);

                // Failure counts are merged after each operation, and the scratch reports are
                // cleared so the same failure is not counted again on the next iteration.
                MergeReports(_AdapterReports, bulkRequestReports, onlyErrs: true, clearSource: true);

                // A failed operation is not grouped; if it was an add, its DN is evicted from the
                // cache.
                if (CleanUpCache(bulkRequest))
                    continue;

                await entityGroupProc.AddForGrouping(bulkRequest);
            }

            await entityGroupProc.FinalizeProcessing();

            // Every response is checked again after grouping, so adds that failed at any stage are
            // evicted.
            Visitor.Visit(requestList, req => CleanUpCache(req));
            var opResults = opDoneListConvert.Transform(requestList);
            
            // The overall result is Success only if every operation returned 0, and Other
            // otherwise. An empty operation list yields Success, because All is true on empty
            // input.
            var success = requestList.All(req => req.Response.GetResultCode().IntValue() == 0);
            var bulkOutcome = success ? RfcLDAPResultCode.Success : RfcLDAPResultCode.Other;

            return new RfcBulkUpdateResponse(new RfcLdapResult(bulkOutcome, string.Empty, string.Empty), opResults);
        }

        private bool CleanUpCache(IHandleRequestCoreRequest coreRequest)
        {
            // Returns true for any non-zero result code, and callers use this to skip further
            // work. Only Add failures remove a cache entry; other types leave the cache untouched.
            if (!OpResultIsSuccess(coreRequest.Response.GetResultCode()))
            {
                switch (coreRequest.Request.RequestType)
                {
                    case LogicalRequestType.Add:
                        _EntityCache.Remove(coreRequest.Request.RequestDN);
                        break;
                }

                return true;
            }

            return false;
        }

        private bool OpResultIsSuccess(IAsn1Enumerated res)
        {
            return res.IntValue() == 0; //All success codes are 0
        }

        /// <summary>
        /// Looks up the handler by request type. On a miss it sets an Other response, adds one
        /// Error to adapterId's report in opReports, and returns false.
        /// </summary>
        private bool GetHandler(IHandleRequestCoreRequest coreRequest, Guid adapterId, IDictionary<IRequestHandlerReportKey, IRequestHandlerReport> opReports, out ILDAPBulkRequestHandler handler)
        {
            if (!_OpHandlers.TryGetValue(coreRequest.Request.RequestType, out handler))
            {
                coreRequest.Response = new RfcLdapResult(RfcLDAPResultCode.Other, string.Empty, LDAPEngineResources.RequestNotSupportedMessage);
                ReportIncrementer.UpdateAdapterReport(opReports, adapterId, RequestHandlerAdapterReportStatistics.Error, 1);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Groups DNs by container so each adapter is asked for its entities once, then caches the
        /// entities whose DN is in the group. Throws on null; an empty set makes no adapter calls.
        /// </summary>
        private void PrepopulateFromDnCollection(IAdapterEngine adapterEngine, IEnumerable<DistinguishedName> dns)
        {
            if (dns == null)
                throw new ArgumentNullException("dns");

            Visitor.Visit(dns.GroupBy(dn => dn.GetContainerName(), dn => dn), group =>
            {
                var adapterContext = AdapterContext(adapterEngine, group.Key);
                adapterContext.GetEntities().Where(entity => group.Contains(entity.DN)).Visit(entity => _EntityCache.Add(entity.DN, new CacheItem<IAdapterEntity>(entity)));
            });
        }

        private IAdapterContext AdapterContext(IAdapterEngine adapterEngine, string containterName)
        {
            // The container name is the key used to look up the adapter.
            var entityAdapter = adapterEngine.AdapterRepository.GetAdapter(containterName);
            return entityAdapter.Adapter.GetContext();
        }
    }
}
