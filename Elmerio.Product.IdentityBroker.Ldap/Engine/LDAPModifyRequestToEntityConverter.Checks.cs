using System.Collections.Generic;
using System.Linq;

namespace Elmerio.Product.IdentityBroker
{
    /// <summary>
    /// The check of <see cref="LDAPModifyRequestToEntityConverter"/> that a modify leaves the RDN's fields in place.
    /// </summary>
    public partial class LDAPModifyRequestToEntityConverter
    {
        /// <summary>
        /// Whether the modified entity lacks a field its RDN is built from (RFC 4511: notAllowedOnRDN);
        /// <paramref name="errors"/> names those fields.
        /// </summary>
        private bool CheckForInvalidDeleteOperations(IAdapterEntity entity, out IEnumerable<string> errors)
        {
            var rdnComponent = _Adapter.Adapter.DistinguishedNameTemplate.Components.FirstOrDefault();
            errors = rdnComponent == null
                ? Enumerable.Empty<string>()
                : rdnComponent.GetKey().Select(key => key.ValueName).Where(field => !entity.Contains(field)).ToList();
            return errors.Any();
        }
    }
}
