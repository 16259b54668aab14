using System;
using System.Collections.Generic;
using ZenmeDor;
using ZenmeDor.IO;

namespace Elmerio.Product.IdentityBroker
{
    /// <summary>An entity of an adapter.</summary>
    public interface IAdapterEntity : IKnownEntityBase<AdapterEntityValueCollectionKey, IAdapterEntity>
    {
        /// <summary>The id.</summary>
        new Guid EntityId { get; set; }
        /// <summary>The adapter (partition) id.</summary>
        Guid PartitionId { get; set; }
        /// <summary>The DN.</summary>
        DistinguishedName DN { get; set; }
        /// <summary>The DN (same as <see cref="DN"/>).</summary>
        DistinguishedName DistinguishedName { get; }
        /// <summary>The parent DN as text.</summary>
        string BaseDN { get; }
        /// <summary>The RDN as text.</summary>
        string RDN { get; }
        /// <summary>The id of the container holding it, as text.</summary>
        string ContainerId { get; set; }
        /// <summary>When it was created.</summary>
        DateTime CreatedTime { get; set; }
        /// <summary>When it was changed.</summary>
        DateTime ModifiedTime { get; set; }
        /// <summary>Whether it has a value for the field.</summary>
        bool Contains(string fieldName);
        /// <summary>The value of the field.</summary>
        IValue GetValueEntry(string fieldName);
        /// <summary>The values of a multi-valued field.</summary>
        IEnumerable<IValue> GetMultiValues(string fieldName);
        /// <summary>Sets the value of the field.</summary>
        void SetValue(AdapterEntityValueCollectionKey key, IValue value);
        /// <summary>Removes the field's value.</summary>
        void RemoveValue(string fieldName);
        /// <summary>The field names with values.</summary>
        IEnumerable<string> FieldNames { get; }
        /// <summary>A copy.</summary>
        IAdapterEntity Clone();
    }
}
