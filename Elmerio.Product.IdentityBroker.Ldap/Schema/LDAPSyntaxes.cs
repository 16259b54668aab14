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

namespace Elmerio.Product.IdentityBroker.MatchingRuleMappers
{
    using LDAPSyntaxDescriptions;
    using MatchingRuleDefinitions;

    /// <summary>The syntax and matching rules of each value type.</summary>
    public static class TypeSyntaxMapper
    {
        /// <summary>The syntax of a value type.</summary>
        public static Rfc4517.LDAPSyntaxDescription MapTypeSyntax(ZenmeDor.ValueType valueType)
        {
            switch (valueType & ~ZenmeDor.ValueType.CustomPrefix)
            {
                case ZenmeDor.ValueType.Integer:
                case ZenmeDor.ValueType.Long: return new IntegerLDAPSyntax();
                case ZenmeDor.ValueType.Boolean: return new BooleanLDAPSyntax();
                case ZenmeDor.ValueType.DateTime: return new GeneralizedTimeLDAPSyntax();
                case ZenmeDor.ValueType.Binary: return new OctetStringLDAPSyntax();
                case ZenmeDor.ValueType.Guid: return new UUIDLDAPSyntax();
                case ZenmeDor.ValueType.DistinguishedName: return new DNLDAPSyntax();
                default: return new DirectoryStringLDAPSyntax();
            }
        }

        /// <summary>The equality rule of a value type.</summary>
        public static MatchingRuleDescription MapEqualityMatchingRule(ZenmeDor.ValueType valueType)
        {
            switch (valueType & ~ZenmeDor.ValueType.CustomPrefix)
            {
                case ZenmeDor.ValueType.Integer:
                case ZenmeDor.ValueType.Long: return new IntegerMatchMatchingRule();
                case ZenmeDor.ValueType.Boolean: return new BooleanMatchMatchingRule();
                case ZenmeDor.ValueType.DateTime: return new GeneralizedTimeMatchMatchingRule();
                case ZenmeDor.ValueType.Binary: return new OctetStringMatchMatchingRule();
                case ZenmeDor.ValueType.Guid: return new UUIDMatchMatchingRule();
                case ZenmeDor.ValueType.DistinguishedName: return new DistinguishedNameMatchMatchingRule();
                default: return new CaseIgnoreMatchMatchingRule();
            }
        }

        /// <summary>The ordering rule of a value type, or null.</summary>
        public static MatchingRuleDescription MapOrderingMatchingRule(ZenmeDor.ValueType valueType)
        {
            switch (valueType & ~ZenmeDor.ValueType.CustomPrefix)
            {
                case ZenmeDor.ValueType.Integer:
                case ZenmeDor.ValueType.Long: return new IntegerOrderingMatchMatchingRule();
                case ZenmeDor.ValueType.DateTime: return new GeneralizedTimeOrderingMatchMatchingRule();
                case ZenmeDor.ValueType.Binary: return new OctetStringOrderingMatchMatchingRule();
                case ZenmeDor.ValueType.Guid: return new UUIDOrderingMatchMatchingRule();
                case ZenmeDor.ValueType.String: return new CaseIgnoreOrderingMatchMatchingRule();
                default: return null;
            }
        }

        /// <summary>The substrings rule of a value type, or null.</summary>
        public static MatchingRuleDescription MapPartialMatchingRule(ZenmeDor.ValueType valueType)
        {
            return (valueType & ~ZenmeDor.ValueType.CustomPrefix) == ZenmeDor.ValueType.String ? new CaseIgnoreSubstringsMatchMatchingRule() : null;
        }
    }
}
