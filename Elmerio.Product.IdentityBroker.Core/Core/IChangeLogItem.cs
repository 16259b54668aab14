using System;
using ZenmeDor.IO;

namespace Elmerio.Product.IdentityBroker
{
    /// <summary>One change of the change log.</summary>
    public interface IChangeLogItem
    {
        /// <summary>The change number.</summary>
        long ChangeLogKey { get; }
        /// <summary>The adapter of the entity.</summary>
        Guid AdapterId { get; }
        /// <summary>The kind of change.</summary>
        ChangeLogChangeType ChangeType { get; }
        /// <summary>When it happened.</summary>
        DateTime ChangeTimestamp { get; }
        /// <summary>The changes, as "field:+ value", "field:= new:= old", "field:- value" or "field:-" joined by ";".</summary>
        string Changes { get; }
        /// <summary>The DN of the entity before the change.</summary>
        DistinguishedName TargetDistinguishedName { get; }
        /// <summary>The DN after a modify DN.</summary>
        DistinguishedName NewDistinguishedName { get; }
    }
}
