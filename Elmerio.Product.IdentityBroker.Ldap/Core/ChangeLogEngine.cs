/*
 * Keeps every recorded change in memory with a strictly rising change number. It hands out read
 * contexts that each see a fixed copy of the log.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ZenmeDor;
using ZenmeDor.IO;

namespace Elmerio.Product.IdentityBroker.ChangeLog.Entity
{
    /// <summary>The change log held in memory; the adapters record each change they make.</summary>
    public class ChangeLogEngine : IChangeLogEngine, IElmerioEnginePlugIn
    {
        private readonly object _Lock = new object();
        private readonly List<IChangeLogItem> _Items = new List<IChangeLogItem>();
        /// <summary>
        /// Starts at 0, so the first recorded change is number 1 and 0 means nothing has been
        /// recorded.
        /// </summary>
        private long _LastChangeNumber;

        /// <summary>Records a change and gives it the next change number.</summary>
        public void Record(Guid adapterId, ChangeLogChangeType changeType, DistinguishedName target, DistinguishedName newName, string changes)
        {
            lock (_Lock)
            {
                // Incrementing and appending under one lock keeps numbers unique and the list in
                // number order, even when several adapters record at once.
                _LastChangeNumber++;
                _Items.Add(new ChangeLogItem(_LastChangeNumber, adapterId, changeType, DateTime.UtcNow, changes, target, newName));
            }
        }

        /// <inheritdoc />
        public IChangeLogContext CreateComponent(ChangeLogContextFactoryInformation factoryInformation)
        {
            // The list is copied under the lock together with the current number, so a context's
            // items and its LastChangeNumber always agree. Changes recorded later are not visible
            // to it.
            lock (_Lock) return new ChangeLogContext(_Items.ToList(), _LastChangeNumber);
        }

        /// <inheritdoc />
        public void Initialize()
        {
        }

        /// <inheritdoc />
        public void Start()
        {
        }

        /// <inheritdoc />
        public void Stop()
        {
        }

        /// <inheritdoc />
        public void Dispose()
        {
        }

        private class ChangeLogContext : IChangeLogContext
        {
            private readonly long _LastChangeNumber;

            public ChangeLogContext(IList<IChangeLogItem> items, long lastChangeNumber)
            {
                ChangeLogs = items.AsQueryable();
                _LastChangeNumber = lastChangeNumber;
            }

            public IQueryable<IChangeLogItem> ChangeLogs { get; private set; }

            public long LastChangeNumber()
            {
                // The number captured when the context was made, not the engine's current one.
                return _LastChangeNumber;
            }

            public void Dispose()
            {
            }
        }
    }
}
