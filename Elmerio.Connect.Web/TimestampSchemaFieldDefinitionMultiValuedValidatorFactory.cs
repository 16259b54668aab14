using Elmerio.Product.IdentityBroker;
using System;
using System.Collections.Generic;
using System.Xml.Linq;
using ZenmeDor;

namespace Elmerio.Connect.Web
{
  /// <summary>
  /// A specialization of the
  /// <see cref="SchemaFieldDefinitionValidatorFactoryBase<TFactoryInformation, TSchemaFieldDefinitionInformation>"/>
  /// type that converts the generic factory view information to a
  /// <see cref="TimestampSchemaFieldDefinitionInformation"/> instance.
  /// </summary>
  public class TimestampSchemaFieldDefinitionMultiValuedValidatorFactory
    : SchemaFieldDefinitionValidatorFactoryBase<
      SingularInnerValidatorMultiValuedSchemaValidatorConfiguration<RangedSchemaValidatorConfiguration<DateTime>>,
      TimestampSchemaFieldDefinitionInformation>
  {
    #region Constructors
    /// <summary>
    /// Creates a new instance of the
    /// <see cref="TimestampSchemaFieldDefinitionMultiValuedValidatorFactory"/>
    /// type.
    /// </summary>
    /// <param name="intermediateConfigurationFactory" type="IPlugInFactory<SingularInnerValidatorMultiValuedSchemaValidatorConfiguration<RangedSchemaValidatorConfiguration<DateTime>>, XElement>">
    /// The factory that will produce the schema field definition configuration which will be
    /// used to create the information view model instances.
    /// </param>
    /// <param name="factories" type="Func<IDictionary<string,EntitySchemaFieldDefinitionFactoryDescription>>">
    /// A delegate to a function that will produce the schema definition validator factories
    /// configured in the application.
    /// </param>
    public TimestampSchemaFieldDefinitionMultiValuedValidatorFactory(
      ZenmeDor.IPlugInFactory<
        SingularInnerValidatorMultiValuedSchemaValidatorConfiguration<RangedSchemaValidatorConfiguration<DateTime>>,
        XElement> intermediateConfigurationFactory,
      Func<IDictionary<string, EntitySchemaFieldDefinitionFactoryDescription>> factories)
      : base(intermediateConfigurationFactory, factories)
    {
    }
    #endregion

    #region Methods
    /// <summary>
    /// Retrieves the core information from the specified factory information to be view in
    /// the primary view.
    /// </summary>
    /// <param name="factoryInformation">
    /// The generic entity schema field validator configuration information.
    /// </param>
    /// <returns>
    /// A <see cref="TimestampSchemaFieldDefinitionInformation"/> instance that contains the
    /// information to be view in the primary view for the factory.
    /// </returns>
    protected override TimestampSchemaFieldDefinitionInformation RetrieveCoreInformation(
      SingularInnerValidatorMultiValuedSchemaValidatorConfiguration<RangedSchemaValidatorConfiguration<DateTime>> factoryInformation)
    {
      // Unlike the single-valued factory, the stored bounds are shown as they are even when not
      // provided. Only the flags control whether they are saved again.
      RangedSchemaValidatorConfiguration<DateTime> innerValidatorConfiguration =
        factoryInformation.InnerValidatorConfiguration;

      return new TimestampSchemaFieldDefinitionInformation()
      {
        MaxValue = innerValidatorConfiguration.MaximumValue,
        MinValue = innerValidatorConfiguration.MinimumValue,

        // Convert the enabled flags.
        EnableMaxValueFlag = innerValidatorConfiguration.MaximumValueProvided,
        EnableMinValueFlag = innerValidatorConfiguration.MinimumValueProvided,

        // Convert the multi-valued count information too.
        MaxValueCount = factoryInformation.MaximumCount,
        MinValueCount = factoryInformation.MinimumCount,
        EnableMaxValueCountFlag = factoryInformation.MaximumCountProvided,
        EnableMinValueCountFlag = factoryInformation.MinimumCountProvided,
      };
    }
    #endregion
  }
}
