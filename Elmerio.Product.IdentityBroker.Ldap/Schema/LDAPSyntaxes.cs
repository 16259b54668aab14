using System;
using System.Collections.Generic;
using System.Linq;
using ZenmeDor;
using ZenmeDor.IO;
using ZenmeDor.Value;

namespace Elmerio.Product.IdentityBroker
{
    /// <summary>
    /// LDAP string forms (RFC 4517) of entity values.
    /// </summary>
    public static class LDAPSyntaxes
    {
        /// <summary>The adapter of each value type.</summary>
        public static IDictionary<ZenmeDor.ValueType, ILDAPSpecificEncodingAdapter<IValue>> GetTypeAdapterDictionary()
        {
            var adapter = new ValueEncodingAdapter();
            return Enum.GetValues(typeof(ZenmeDor.ValueType)).Cast<ZenmeDor.ValueType>().Distinct()
                .Where(type => type != ZenmeDor.ValueType.CustomPrefix)
                .ToDictionary(type => type, type => (ILDAPSpecificEncodingAdapter<IValue>)adapter);
        }

        /// <summary>The DN as LDAP text.</summary>
        public static string ConvertDistinguishedNameToLdapDnString(DistinguishedName distinguishedName)
        {
            return distinguishedName == null ? string.Empty : distinguishedName.ToString();
        }

        /// <summary>Generalized time in UTC: yyyyMMddHHmmss.fffZ.</summary>
        public static string ConvertDateTimeToGeneralizedTimeString(DateTime dateTime)
        {
            return dateTime.ConvertDateTimeToGeneralizedTimeString();
        }

        /// <summary>A UUID in the RFC 4122 text form.</summary>
        public static string ConvertGuidToUUIDString(Guid guid)
        {
            return guid.ToString("D");
        }

        /// <summary>Encodes a value, or each item of a multi-value, as octet strings.</summary>
        private class ValueEncodingAdapter : ILDAPSpecificEncodingAdapter<IValue>
        {
            public IEnumerable<Asn1OctetString> Transform(IValue value)
            {
                var multi = value as IMultiValue;
                if (multi != null) return multi.Values.SelectMany(Transform).ToList();
                var binary = value as BinaryValue;
                if (binary != null) return new[] { new Asn1OctetString(binary.Value) };
                var date = value as DateValue;
                if (date != null) return new[] { new Asn1OctetString(ConvertDateTimeToGeneralizedTimeString(date.Value)) };
                return value == null ? Enumerable.Empty<Asn1OctetString>() : new[] { new Asn1OctetString(value.ToString()) };
            }
        }
    }
}
