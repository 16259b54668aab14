using System;

namespace ZenmeDor
{
    /// <summary>
    /// Adapts the value into an equivalent value, specific to some format, as identified by the adapter.
    /// </summary>
    /// <typeparam name="TTarget">The type of the adapted value.</typeparam>
    /// <typeparam name="TSource">The type of the value to be adapted, being unknown to class users.</typeparam>
    public class ConverterAdapter<TTarget, TSource> : IValueAdapter<TTarget, TSource>
    {
        private readonly Converter<TSource, TTarget> _Converter;

        public ConverterAdapter(Converter<TSource, TTarget> converter)
        {
            if (converter == null)
            {
                throw new ArgumentNullException("converter");
            }

            _Converter = converter;
        }


        public TTarget Transform(TSource sourceValue)
        {
            // Whatever the delegate throws or returns, including null, passes straight through.
            return _Converter(sourceValue);
        }
    }
}
