/*
 * Registers view-model factories by validator factory name, one for each numeric validator type,
 * in both single-valued and multi-valued form. The base dictionary's CreateComponent looks up a
 * field's ValidatorFactoryName among these keys and delegates to the matching factory. Each entry
 * chains three steps: a typed parser of validator XML, a converter that turns its bounds into
 * strings under the chosen ValueType, and a view factory that builds the ranged field view model.
 */
using System;
using System.Collections.Generic;

using ZenmeDor;
using Elmerio.Product.IdentityBroker;

using ValueType = ZenmeDor.ValueType;

namespace Elmerio.Connect.Web
{
    /// <summary>
    /// A <see cref="IPlugInFactory{TInformation}" /> that creates the appropriate view
    /// information for the schema field.
    /// </summary>
    public class RangedSchemaFieldDefinitionValidatorGenerator : SchemaFieldDefinitionValidatorGeneratorBase<RangedSchemaFieldDefinitionInformation>
    {
        /// <summary>
        /// Instantiates a new instance of this class.
        /// </summary>
        /// <param name="factories">
        /// The factories currently supported by the application.
        /// </param>
        public RangedSchemaFieldDefinitionValidatorGenerator(Func<IDictionary<string, EntitySchemaFieldDefinitionFactoryDescription>> factories)
        {
            // Dictionary.Add throws ArgumentException on a duplicate key, so each name may appear
            // only once; a name not registered here makes the base lookup throw
            // KeyNotFoundException.
            Add("decimal", new RangedSchemaFieldDefinitionValidatorFactory(new RangedSchemaFieldDefinitionValidatorConfigurationFactory<decimal>(new DecimalValidatorConfigurationFactory(), ValueType.Decimal), factories));
            // Each .multi entry pairs a multi-valued parser with the multi-valued converter and
            // view factory, which also carry the value-count limits.
            Add("decimal.multi", new RangedSchemaFieldDefinitionMultiValuedValidatorFactory(new RangedSchemaFieldDefinitionMultiValuedValidatorConfigurationFactory<decimal>(new MultiValueDecimalValidatorConfigurationFactory(), ValueType.Decimal), factories));

            Add("int", new RangedSchemaFieldDefinitionValidatorFactory(new RangedSchemaFieldDefinitionValidatorConfigurationFactory<int>(new IntValidatorConfigurationFactory(), ValueType.Integer), factories));
            Add("int.multi", new RangedSchemaFieldDefinitionMultiValuedValidatorFactory(new RangedSchemaFieldDefinitionMultiValuedValidatorConfigurationFactory<int>(new MultiValueIntValidatorConfigurationFactory(), ValueType.Integer), factories));

            Add("long", new RangedSchemaFieldDefinitionValidatorFactory(new RangedSchemaFieldDefinitionValidatorConfigurationFactory<long>(new LongValidatorConfigurationFactory(), ValueType.Long), factories));
            Add("long.multi", new RangedSchemaFieldDefinitionMultiValuedValidatorFactory(new RangedSchemaFieldDefinitionMultiValuedValidatorConfigurationFactory<long>(new MultiValueLongValidatorConfigurationFactory(), ValueType.Long), factories));

            // The double key uses the Real parser with ValueType.Double, and its bounds go through
            // ToString, so their formatting follows the current culture.
            Add("double", new RangedSchemaFieldDefinitionValidatorFactory(new RangedSchemaFieldDefinitionValidatorConfigurationFactory<double>(new RealValidatorConfigurationFactory(), ValueType.Double), factories));
            Add("double.multi", new RangedSchemaFieldDefinitionMultiValuedValidatorFactory(new RangedSchemaFieldDefinitionMultiValuedValidatorConfigurationFactory<double>(new MultiValueRealValidatorConfigurationFactory(), ValueType.Double), factories));

            // The single key maps to float with ValueType.Float.
            Add("single", new RangedSchemaFieldDefinitionValidatorFactory(new RangedSchemaFieldDefinitionValidatorConfigurationFactory<float>(new SingleValidatorConfigurationFactory(), ValueType.Float), factories));
            Add("single.multi", new RangedSchemaFieldDefinitionMultiValuedValidatorFactory(new RangedSchemaFieldDefinitionMultiValuedValidatorConfigurationFactory<float>(new MultiValueSingleValidatorConfigurationFactory(), ValueType.Float), factories));

            // Short is the sixth type, giving twelve keys in all.
            Add("short", new RangedSchemaFieldDefinitionValidatorFactory(new RangedSchemaFieldDefinitionValidatorConfigurationFactory<short>(new ShortValidatorConfigurationFactory(), ValueType.Short), factories));
            Add("short.multi", new RangedSchemaFieldDefinitionMultiValuedValidatorFactory(new RangedSchemaFieldDefinitionMultiValuedValidatorConfigurationFactory<short>(new MultiValueShortValidatorConfigurationFactory(), ValueType.Short), factories));
        }
    }
}
