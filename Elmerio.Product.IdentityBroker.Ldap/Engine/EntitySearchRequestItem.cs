/*
 * Wraps one adapter entity that a search returned, together with the attribute selection the
 * search asked for and whether more results follow, and converts it into an LDAP search result
 * entry on demand.
 */
using Elmerio.Product.IdentityBroker.Rfc2251;

namespace Elmerio.Product.IdentityBroker
{
    /// <summary>An adapter entity found by a search.</summary>
    public class EntitySearchRequestItem : ISearchRequestItem
    {
        /// <summary>
        /// Kept from the search request and used again on every conversion.
        /// </summary>
        private readonly RfcAttributeSelection _Attributes;

        /// <summary>Creates the item.</summary>
        public EntitySearchRequestItem(IAdapterEntity entity, RfcAttributeSelection attributes, bool hasNextPage)
        {
            Entity = entity;
            _Attributes = attributes;
            HasNextPage = hasNextPage;
        }

        /// <summary>The entity.</summary>
        public IAdapterEntity Entity { get; private set; }

        /// <summary>Whether more results follow.</summary>
        public bool HasNextPage { get; private set; }

        /// <inheritdoc />
        public IRfcSearchResultEntry GetLDAPMessageFromItem()
        {
            // Looks up the schema for the entity's partition and builds a new converter each call,
            // so nothing from an earlier conversion is reused.
            return new EntityToLDAPEntryConverter(_Attributes, Elmerio.IdentityBroker.Entity.Schema.EntitySchemas.Get(Entity.PartitionId)).Transform(Entity);
        }
    }
}
