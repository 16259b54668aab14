/*
 * Presents a container to the filters: objectClass and subschemaSubentry have fixed values, the
 * container's own RDN answers under its attribute type, and every other name gives no values. No
 * attribute is numeric, so ordering filters always compare as text.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Elmerio.Product.IdentityBroker.Filters
{
    /// <summary>Attribute values of a container.</summary>
    public class ContainerFilterItem : IFilterItem
    {
        private readonly IContainerMetadata _Container;

        /// <summary>Creates the item.</summary>
        public ContainerFilterItem(IContainerMetadata container)
        {
            _Container = container;
        }

        /// <inheritdoc />
        public IEnumerable<string> GetValues(string attribute)
        {
            if (string.Equals(attribute, "objectClass", StringComparison.OrdinalIgnoreCase)) return new[] { "top", "container" };
            if (string.Equals(attribute, "subschemaSubentry", StringComparison.OrdinalIgnoreCase)) return new[] { "cn=schema" };
            // The RDN is used only when it is a DistinguishedNameComponent; otherwise only the two
            // fixed attributes answer. For a container ou=Sales, asking for "ou" gives "Sales".
            var rdn = _Container.DN.RDN as ZenmeDor.IO.DistinguishedNameComponent;
            if (rdn != null && string.Equals(attribute, rdn.AttributeType.ToString(), StringComparison.OrdinalIgnoreCase)) return new[] { rdn.AttributeValue };
            return Enumerable.Empty<string>();
        }

        /// <inheritdoc />
        public bool IsNumeric(string attribute)
        {
            return false;
        }
    }
}
