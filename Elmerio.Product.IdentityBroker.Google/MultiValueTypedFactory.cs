using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using ZenmeDor;

namespace Elmerio.Product.IdentityBroker
{
    /// <summary>
    /// <see cref="IPlugInFactory{TComponent,TFactoryInformation}"/> that converts Objects of <see cref="MultiValue{T}"/> containing <see cref="StringValue"/> of serialized <see cref="XElement"/> values to strongly typed values.
    /// </summary>
    /// <typeparam name="TValue">The type of value to create.</typeparam>
    public class MultiValueTypedFactory<TValue> : IPlugInFactory<IEnumerable<TValue>, MultiValue<StringValue>>
    {
        #region Fields

        private readonly IPlugInFactory<TValue, XElement> _TypeFactory;

        #endregion

        #region Constructors

        public MultiValueTypedFactory(IPlugInFactory<TValue, XElement> typeFactory)
        {
            if (typeFactory == null)
                throw new ArgumentNullException("typeFactory");

            _TypeFactory = typeFactory;
        }
        #endregion

        #region Methods

        /// <summary>
        /// Creates a component based on the specified factory information.
        /// </summary>
        /// <returns>
        /// The instance of the component.
        /// </returns>
        /// <param name="factoryInformation">The factory information.</param>
        public IEnumerable<TValue> CreateComponent(MultiValue<StringValue> factoryInformation)
        {
            // Each stored string is expected to hold one XML element; empty or null strings are
            // skipped before parsing.
            var values = factoryInformation.Value;
            // This sequence is lazy, so malformed XML throws only when the caller enumerates it,
            // and parsing is repeated on each enumeration.
            return values
                .Select(innerValue => innerValue.Value)
                .Where(value => !string.IsNullOrEmpty(value))
                .Select(value => _TypeFactory.CreateComponent(XElement.Parse(value)))
                .Where(typedValue => !object.Equals(typedValue, null));
        }
        #endregion
    }
}
