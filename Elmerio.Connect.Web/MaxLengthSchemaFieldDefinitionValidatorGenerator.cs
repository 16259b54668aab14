using System;
using System.Collections.Generic;

using ZenmeDor;
using Elmerio.Product.IdentityBroker;

namespace Elmerio.Connect.Web
{
    /// <summary>
    /// A <see cref="IPlugInFactory{TInformation}" /> that creates the appropriate view
    /// information for the schema field.
    /// </summary>
    public class MaxLengthSchemaFieldDefinitionValidatorGenerator : SchemaFieldDefinitionValidatorGeneratorBase<MaxLengthSchemaFieldDefinitionInformation>
    {
        /// <summary>
        /// Instantiates a new instance of this class.
        /// </summary>
        /// <param name="factories">
        /// The factories currently supported by the application.
        /// </param>
        public MaxLengthSchemaFieldDefinitionValidatorGenerator(Func<IDictionary<string, EntitySchemaFieldDefinitionFactoryDescription>> factories)
        {
            // Keys are validator factory names; CreateComponent in the base looks them up with the
            // dictionary indexer, so a name added here is the only way a string field's validator
            // reaches its view. Adding the same key twice throws ArgumentException from
            // Dictionary.Add when the generator is built.
            Add("string.multi", new MaxLengthSchemaFieldDefinitionMultiValuedValidatorFactory(new MultiValueStringValidatorConfigurationFactory(), factories));
            Add("string", new MaxLengthSchemaFieldDefinitionValidatorFactory(new StringValidatorConfigurationFactory(), factories));
        }
    }
}
