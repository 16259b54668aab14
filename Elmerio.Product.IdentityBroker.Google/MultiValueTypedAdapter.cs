using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using ZenmeDor;

namespace Elmerio.Product.IdentityBroker
{
    /// <summary>
    /// <see cref="IValueAdapter{TSourceValue, TTransformedValue}"/> Objects of type <see cref="MultiValue{T}"/> for serialized <see cref="XElement"/> values.
    /// </summary>
    /// <typeparam name="TValue">The type of value to transform.</typeparam>
    public class MultiValueTypedAdapter<TValue> : IValueAdapter<MultiValue<StringValue>, IEnumerable<TValue>>
    {
        #region Fields

        private readonly IValueAdapter<XElement, TValue> _TypeAdapter;
        /// <summary>
        /// The string adapter keeps no state, so one static instance is shared by all instances of
        /// each closed generic type.
        /// </summary>
        private static readonly IValueAdapter<MultiValue<StringValue>, IEnumerable<string>> MultiStringAdapter;

        #endregion

        #region Constructors

        public MultiValueTypedAdapter(IValueAdapter<XElement, TValue> typeAdapter)
        {
            if (typeAdapter == null)
                throw new ArgumentNullException("typeAdapter");

            _TypeAdapter = typeAdapter;
        }

        static MultiValueTypedAdapter()
        {
            MultiStringAdapter = new MultiValueStringAdapter();
        }
        #endregion

        #region Methods

        /// <summary>
        /// Transforms the specified source value to the destination value.
        /// </summary>
        /// <returns>
        /// The destination value.
        /// </returns>
        /// <param name="sourceValue">The source value.</param>
        /// <exception cref="ArgumentNullException"><paramref name="sourceValue"/> is a null reference.</exception>
        public MultiValue<StringValue> Transform(IEnumerable<TValue> sourceValue)
        {
            if (sourceValue == null)
                throw new ArgumentNullException("sourceValue");

            // Adapters may return null to drop an item, so null elements are filtered out before
            // each element is turned into its XML text.
            var values = sourceValue.Select(v => _TypeAdapter.Transform(v)).Where(v => v != null).Select(v => v.ToString());
            // The pipeline runs only here, when the string adapter builds its array.
            return MultiStringAdapter.Transform(values);
        }

        #endregion
    }
}
