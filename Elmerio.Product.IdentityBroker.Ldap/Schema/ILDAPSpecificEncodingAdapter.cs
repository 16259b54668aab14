using System.Collections.Generic;
using ZenmeDor;

namespace Elmerio.Product.IdentityBroker
{
    /// <summary>Encodes values of one type for LDAP.</summary>
    public interface ILDAPSpecificEncodingAdapter<in T> : IValueAdapter<IEnumerable<Asn1OctetString>, T>
    {
    }
}
