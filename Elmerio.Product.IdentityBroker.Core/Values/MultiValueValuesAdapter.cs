using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using ZenmeDor;
using ZenmeDor.Value;

namespace Elmerio.Product.IdentityBroker
{
    /// <summary>The items of a value: each item of a multi-value, or the value itself.</summary>
    public class MultiValueValuesAdapter : IValueAdapter<IEnumerable<IValue>, IValue>
    {
        /// <inheritdoc />
        public IEnumerable<IValue> Transform(IValue value)
        {
            var multi = value as IMultiValue;
            if (multi != null) return multi.Values.ToList();
            return value == null ? Enumerable.Empty<IValue>() : new[] { value };
        }

        /// <summary>The items of a value as LDAP text.</summary>
        public static IEnumerable<string> ToStrings(IValue value)
        {
            return new MultiValueValuesAdapter().Transform(value).Select(item => item is DateValue ? ((DateValue)item).Value.ConvertDateTimeToGeneralizedTimeString() : item.ToString());
        }
    }

    /// <summary>Date helpers of the Identity Broker.</summary>
    public static class DateTimeExtensions
    {
        /// <summary>Generalized time (RFC 4517 3.3.13) in UTC: yyyyMMddHHmmss.fffZ.</summary>
        public static string ConvertDateTimeToGeneralizedTimeString(this DateTime dateTime)
        {
            return dateTime.ToUniversalTime().ToString("yyyyMMddHHmmss.fff'Z'", CultureInfo.InvariantCulture);
        }
    }
}
