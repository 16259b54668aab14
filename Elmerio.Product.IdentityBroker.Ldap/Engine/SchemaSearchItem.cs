using Elmerio.Product.IdentityBroker.Rfc2251;

namespace Elmerio.Product.IdentityBroker
{
    /// <summary>The subschema entry found by a schema search.</summary>
    public class SchemaSearchItem : ISearchRequestItem
    {
        private readonly RfcSearchResultEntry _Entry;

        /// <summary>Creates the item.</summary>
        public SchemaSearchItem(RfcSearchResultEntry entry)
        {
            _Entry = entry;
        }

        /// <inheritdoc />
        public IRfcSearchResultEntry GetLDAPMessageFromItem()
        {
            return _Entry;
        }
    }
}
