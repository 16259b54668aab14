using System;
using System.Collections.Generic;
using System.Linq;
using ZenmeDor;

namespace Elmerio.Product.IdentityBroker
{
    /// <summary>
    /// <see cref="IPlugInFactory{TComponent,TFactoryInformation}"/> that converts a collection of Elmerio primitive <see cref="string"/> values from an Object to a collection of <see cref="StringValue"/> objects.
    /// </summary>
    public class MultiValueStringFactory : IPlugInFactory<IEnumerable<string>, MultiValue<StringValue>>
    {
        #region Methods

        /// <summary>
        /// Creates a component based on the specified factory information.
        /// </summary>
        /// <returns>
        /// The instance of the component.
        /// </returns>
        /// <param name="factoryInformation">The factory information.</param>
        public IEnumerable<string> CreateComponent(MultiValue<StringValue> factoryInformation)
        {
            // No null check is made here, so a null argument or a null inner array throws when
            // accessed.
            var innerValue = factoryInformation.Value;
            // The returned sequence is lazy and reads the inner array each time it is enumerated.
            return innerValue.Select(v => v.Value);
        }
        #endregion
    }
}
