using System;
using System.Collections.Concurrent;

namespace Elmerio.IdentityBroker.Entity.Schema
{
    /// <summary>
    /// The schemas of the adapters' entities, by adapter (partition) id.
    /// </summary>
    public static class EntitySchemas
    {
        private static readonly ConcurrentDictionary<Guid, Elmerio.Product.IdentityBroker.IEntitySchema> _Schemas = new ConcurrentDictionary<Guid, Elmerio.Product.IdentityBroker.IEntitySchema>();

        /// <summary>The object to lock while reading schemas together.</summary>
        public static readonly object SyncRoot = new object();

        /// <summary>Whether no schema is registered.</summary>
        public static bool IsEmpty
        {
            get { return _Schemas.IsEmpty; }
        }

        /// <summary>Registers the schema of an adapter.</summary>
        public static void Register(Guid adapterId, Elmerio.Product.IdentityBroker.IEntitySchema schema)
        {
            if (schema == null) throw new ArgumentNullException("schema");
            _Schemas[adapterId] = schema;
        }

        /// <summary>The schema of an adapter.</summary>
        public static Elmerio.Product.IdentityBroker.IEntitySchema Get(Guid adapterId)
        {
            return _Schemas[adapterId];
        }
    }
}
