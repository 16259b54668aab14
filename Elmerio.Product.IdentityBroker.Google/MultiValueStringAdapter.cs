using System;
using System.Collections.Generic;
using System.Linq;
using ZenmeDor;

namespace Elmerio.Product.IdentityBroker
{
    /// <summary>
    /// <see cref="IValueAdapter{TSourceValue, TTransformedValue}"/> Objects of <see cref="MultiValue{T}"/> containing <see cref="StringValue"/> for a collection of Elmerio primitive <see cref="string"/> values
    /// </summary>
    public class MultiValueStringAdapter : IValueAdapter<MultiValue<StringValue>, IEnumerable<string>>
    {
        #region Methods

        /// <summary>
        /// Wraps each string as a StringValue; the array is built at once, so later changes to the
        /// source sequence do not change the result.
        /// </summary>
        public MultiValue<StringValue> Transform(IEnumerable<string> sourceValue)
        {
            if (sourceValue == null)
                throw new ArgumentNullException("sourceValue");

            return new MultiValue<StringValue>
            {
                Value = sourceValue.Select(v => (StringValue)v).ToArray()
            };
        }

        #endregion
    }
}
