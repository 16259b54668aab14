/*
 * Reduces operation factory details, or an operation factory, to its plug-in name.
 */
using System;
using ZenmeDor;

namespace Elmerio.Product.EventBroker
{
    public class OperationFactoryDetailsToPlugInNameAdapter : IValueAdapter<string, IOperationFactoryDetails>, IValueAdapter<string, IOperationFactory>
    {
        public string Transform(IOperationFactoryDetails sourceValue)
        {
            if (sourceValue == null) throw new ArgumentNullException("sourceValue");

            return sourceValue.PlugInName;
        }

        public string Transform(IOperationFactory sourceValue)
        {
            if (sourceValue == null) throw new ArgumentNullException("sourceValue");

            // The cast requires the factory to also implement IOperationFactoryDetails; otherwise
            // it throws InvalidCastException.
            return Transform((IOperationFactoryDetails)sourceValue);
        }
    }
}
