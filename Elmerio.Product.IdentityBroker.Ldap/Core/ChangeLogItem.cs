/*
 * A single change log entry: its number, adapter, kind, UTC time, change text and the DNs
 * involved.
 */
using System;
using ZenmeDor.IO;

namespace Elmerio.Product.IdentityBroker.ChangeLog.Entity
{
    /// <summary>One change of the change log.</summary>
    public class ChangeLogItem : IChangeLogItem
    {
        /// <summary>Creates the item.</summary>
        public ChangeLogItem(long changeLogKey, Guid adapterId, ChangeLogChangeType changeType, DateTime changeTimestamp, string changes, DistinguishedName targetDistinguishedName, DistinguishedName newDistinguishedName)
        {
            ChangeLogKey = changeLogKey;
            AdapterId = adapterId;
            ChangeType = changeType;
            ChangeTimestamp = changeTimestamp;
            Changes = changes;
            // In InMemoryAdapter's records, the target is the entity's DN, its old DN for a
            // rename. The new DN is set only for ModifyDN and is null otherwise. Changes is empty
            // for Delete and ModifyDN entries.
            TargetDistinguishedName = targetDistinguishedName;
            NewDistinguishedName = newDistinguishedName;
        }

        /// <inheritdoc />
        public long ChangeLogKey { get; private set; }
        /// <inheritdoc />
        public Guid AdapterId { get; private set; }
        /// <inheritdoc />
        public ChangeLogChangeType ChangeType { get; private set; }
        /// <inheritdoc />
        public DateTime ChangeTimestamp { get; private set; }
        /// <inheritdoc />
        public string Changes { get; private set; }
        /// <inheritdoc />
        public DistinguishedName TargetDistinguishedName { get; private set; }
        /// <inheritdoc />
        public DistinguishedName NewDistinguishedName { get; private set; }
    }
}
