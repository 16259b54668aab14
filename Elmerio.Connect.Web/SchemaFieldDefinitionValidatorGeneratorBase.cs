using System.Collections.Generic;

using ZenmeDor;
using Elmerio.Product.IdentityBroker;

namespace Elmerio.Connect.Web
{
    /// <summary>
    /// A <see cref="IPlugInFactory{TInformation}" /> that creates the appropriate view
    /// information for the schema field.
    /// </summary>
    public abstract class SchemaFieldDefinitionValidatorGeneratorBase<TViewInformation> : Dictionary<string, IPlugInFactory<TViewInformation, EntitySchemaFieldDefinitionConfiguration>>, IPlugInFactory<TViewInformation, EntitySchemaFieldDefinitionConfiguration>
    {
        #region Implementation of IPlugInFactory<out TViewInformation,in EntitySchemaFieldDefinitionConfiguration>

        /// <summary>
        /// Creates a new instance of a component based on the supplied factory information.
        /// </summary>
        /// <param name="factoryInformation">
        /// The information required to create a new component.
        /// </param>
        /// <exception cref="T:System.ArgumentException">
        /// <paramref name="factoryInformation" /> is missing required information or contains information that is in conflict.
        /// </exception>
        public TViewInformation CreateComponent(EntitySchemaFieldDefinitionConfiguration factoryInformation)
        {
            // Dispatches on ValidatorFactoryName; an unregistered or null name throws
            // KeyNotFoundException or ArgumentNullException from the dictionary.
            return this[factoryInformation.ValidatorFactoryName].CreateComponent(factoryInformation);
        }

        #endregion
    }
}
