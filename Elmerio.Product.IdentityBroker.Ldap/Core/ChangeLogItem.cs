using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Security.Principal;
using System.Text;
using System.Threading;
using System.Xml.Linq;
using ZenmeDor;
using ZenmeDor.IO;
using Elmerio.Product.IdentityBroker;
using Elmerio.Product.IdentityBroker.Adapters;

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
