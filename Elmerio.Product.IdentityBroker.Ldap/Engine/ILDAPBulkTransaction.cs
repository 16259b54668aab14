using System;
using System.Collections.Generic;

namespace Elmerio.Product.IdentityBroker
{
    /// <summary>An LBURP transaction of a connection.</summary>
    public interface ILDAPBulkTransaction
    {
        /// <summary>The most operations per update.</summary>
        int MaxOperations { get; }
        /// <summary>When the transaction started.</summary>
        DateTime TimeCreated { get; }
        /// <summary>When a request was last queued.</summary>
        DateTime TimeLastUpdated { get; }
        /// <summary>The next sequence number to process.</summary>
        int NextSequenceNumber { get; }
        /// <summary>Whether a transaction is open.</summary>
        bool IsActive { get; }
        /// <summary>The reports of the transaction.</summary>
        IDictionary<IRequestHandlerReportKey, IRequestHandlerReport> TransactionReports { get; }
        /// <summary>Takes the queued requests that follow in sequence.</summary>
        IEnumerable<KeyValuePair<int, Tuple<int, IQueuableBulkRequest>>> GetAllSequentialRequests();
        /// <summary>Queues a request; true when it is the next in sequence.</summary>
        bool StoreAndCheckSequenceNumber(IQueuableBulkRequest request, int messageId);
        /// <summary>Opens a transaction.</summary>
        void StartTransaction();
        /// <summary>Closes the transaction.</summary>
        void EndTransaction();
    }
}
