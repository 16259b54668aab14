/*
 * Composes two adapters into one: a base value goes through the inner adapter to an intermediate
 * value, which the outer adapter turns into the final value. Both adapters are required at
 * construction.
 */
using System;

namespace ZenmeDor
{
    public class
        ChainValueAdapter
        <TAdaptedValue, TIntermediateValue, TBaseValue> :
            IValueAdapter<TAdaptedValue, TBaseValue>
    {
        private readonly IValueAdapter<TIntermediateValue, TBaseValue> _InnerAdapter;
        private readonly IValueAdapter<TAdaptedValue, TIntermediateValue> _OuterAdapter;

        public ChainValueAdapter(
            IValueAdapter<TAdaptedValue, TIntermediateValue> outerAdapter,
            IValueAdapter<TIntermediateValue, TBaseValue> innerAdapter)
        {
            if (outerAdapter == null)
            {
                throw new ArgumentNullException("outerAdapter");
            }

            if (innerAdapter == null)
            {
                throw new ArgumentNullException("innerAdapter");
            }

            _OuterAdapter = outerAdapter;
            _InnerAdapter = innerAdapter;
        }

        public TAdaptedValue Transform(TBaseValue baseValue)
        {
            // The inner adapter runs first; the reverse order would not compile, because the outer
            // adapter takes the intermediate type.
            return _OuterAdapter.Transform(_InnerAdapter.Transform(baseValue));
        }
    }
}
