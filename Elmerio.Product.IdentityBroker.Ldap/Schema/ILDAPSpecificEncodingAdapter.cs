using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using ZenmeDor;
using ZenmeDor.IO;
using ZenmeDor.Value;

namespace Elmerio.Product.IdentityBroker
{
    /// <summary>Encodes values of one type for LDAP.</summary>
    public interface ILDAPSpecificEncodingAdapter<in T> : IValueAdapter<IEnumerable<Asn1OctetString>, T>
    {
    }
}
