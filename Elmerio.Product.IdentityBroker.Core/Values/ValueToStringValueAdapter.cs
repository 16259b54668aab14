using System;
using System.Globalization;
using ZenmeDor;
using ZenmeDor.Value;

namespace Elmerio.Product.IdentityBroker
{
    /// <summary>A value as a text value (its invariant text); null stays null.</summary>
    public class ValueToStringValueAdapter : IValueAdapter<StringValue, IValue>
    {
        /// <inheritdoc />
        public StringValue Transform(IValue sourceValue)
        {
            if (sourceValue == null) return null;
            var text = sourceValue as StringValue;
            return text ?? new StringValue(Convert.ToString(sourceValue, CultureInfo.InvariantCulture));
        }
    }
}
