using System;
using ZenmeDor;

namespace Elmerio.Product.EventBroker
{
    /// <summary>
    /// Convert a <see cref="IOperationConfigurationInformation"/> to its plug-in name.
    /// </summary>
    public class OperationConfigurationInformationToPlugInNameAdapter
        : IValueAdapter<string, IOperationConfigurationInformation>
    {
        /// <see cref="IValueAdapter{TSource, TDestination}.Transform"/>
        public string Transform(IOperationConfigurationInformation sourceValue)
        {
            // Null is rejected here, unlike the name adapter base, which dereferences without a
            // check.
            if (sourceValue == null)
            {
                throw new ArgumentNullException("sourceValue");
            }

            return sourceValue.PlugInName;
        }
    }
}
