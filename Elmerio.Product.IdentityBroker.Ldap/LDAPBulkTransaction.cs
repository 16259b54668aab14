/*
 * Tracks one bulk transaction whose requests may arrive out of order: each is queued under its
 * sequence number and later released as a run in order. StartTransaction must be called first,
 * because it creates the queue and report dictionaries and sets the next expected number to 1.
 * Callers store each request with StoreAndCheckSequenceNumber and, when it reports the expected
 * number, drain the run with GetAllSequentialRequests. EndTransaction only clears the active flag
 * and leaves the queued state as it is.
 */
namespace Elmerio.Product.IdentityBroker
{
    using System;
    using System.Collections.Generic;

    using Rfc4373;

    public class LDAPBulkTransaction : ILDAPBulkTransaction
    {
        /// <summary>
        /// Stored as given, 0 by default, and exposed through MaxOperations; nothing in this class
        /// compares it with the queue size.
        /// </summary>
        private readonly int _MaxOperations;

        private IDictionary<IRequestHandlerReportKey, IRequestHandlerReport> _TransactionReports;

        /// <summary>
        /// Keyed by sequence number; each value pairs the message id passed to
        /// StoreAndCheckSequenceNumber with the request.
        /// </summary>
        private IDictionary<int, Tuple<int, IQueuableBulkRequest>> _QueuedRequests;

        private DateTime _TimeCreated;

        private DateTime _TimeLastUpdated;

        /// <summary>
        /// The next sequence number expected; it is set to 1 by StartTransaction and advanced past
        /// each entry that GetAllSequentialRequests returns.
        /// </summary>
        private int _NextSequenceNumber;

        private bool _Active;

        public int MaxOperations
        {
            get
            {
                return _MaxOperations;
            }
        }

        #region Public Methods and Operators

        public DateTime TimeCreated
        {
            get
            {
                return _TimeCreated;
            }
        }

        public DateTime TimeLastUpdated
        {
            get
            {
                return _TimeLastUpdated;
            }
        }

        public int NextSequenceNumber
        {
            get
            {
                return _NextSequenceNumber;
            }
        }
        
        public bool IsActive
        {
            get
            {
                return _Active;
            }
        }
        
        public IDictionary<IRequestHandlerReportKey, IRequestHandlerReport> TransactionReports
        {
            get
            {
                return _TransactionReports;
            }
        }

        public LDAPBulkTransaction(int maxOperations = 0)
        {
            _MaxOperations = maxOperations;
        }

        #region Private Methods

        /// <summary>
        /// Collects the consecutive sequence numbers starting at the expected one, stopping at the
        /// first gap or just after an RfcBulkEndRequest. Example: queued 1, 2, 4 with 1 expected
        /// returns 1 and 2 and leaves 3 expected. Returned entries are not removed from the queue.
        /// </summary>
        public IEnumerable<KeyValuePair<int,Tuple<int,IQueuableBulkRequest>>> GetAllSequentialRequests()
        {
            var flag = true;
            var result = new Dictionary<int, Tuple<int, IQueuableBulkRequest>> { };
            while (flag)
            {
                if (_QueuedRequests.ContainsKey(_NextSequenceNumber))
                {
                    result.Add(_NextSequenceNumber, _QueuedRequests[_NextSequenceNumber]);
                    // An end request closes the run even when higher numbers are queued, but the
                    // counter still moves past it.
                    if (_QueuedRequests[_NextSequenceNumber].Item2 is RfcBulkEndRequest)
                    {
                        flag = false;
                    }                    

                    _NextSequenceNumber++;
                }
                else
                {
                    flag = false;
                }
            }
            return result;
        }

        /// <summary>
        /// Returns false without storing when the number is already queued, including numbers
        /// already drained. Otherwise it stores the request and returns true only if it is the one
        /// expected next. False therefore means either a duplicate or a request stored ahead of a
        /// gap.
        /// </summary>
        public bool StoreAndCheckSequenceNumber(IQueuableBulkRequest request, int messageId)
        {
            if (request == null) throw new ArgumentNullException("request");

            if (_QueuedRequests.ContainsKey(request.Content.SequenceNumber))
                return false;

            _QueuedRequests.Add(
                request.Content.SequenceNumber, new Tuple<int, IQueuableBulkRequest>(messageId, request));

            _TimeLastUpdated = DateTime.UtcNow;

            return request.Content.SequenceNumber == _NextSequenceNumber;
        }

        public void StartTransaction()
        {
            // Starting again while active keeps the current queue; state is reset only on the
            // first start, or on a start after EndTransaction.
            if (!_Active)
            {
                InitiateTransaction();
                _Active = true;
            }
        }

        public void EndTransaction()
        {
            if (_Active)
            {
                _Active = false;
            }
        }

        private void InitiateTransaction()
        {
            _TransactionReports = new Dictionary<IRequestHandlerReportKey, IRequestHandlerReport> { };
            _NextSequenceNumber = 1;
            _TimeCreated = DateTime.UtcNow;
            _TimeLastUpdated = DateTime.UtcNow;
            _QueuedRequests = new Dictionary<int, Tuple<int, IQueuableBulkRequest>> { };
        }

        #endregion Private Methods

        #endregion Public Methods and Operators
    }

}
