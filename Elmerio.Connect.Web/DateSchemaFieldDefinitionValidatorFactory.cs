using Elmerio.Product.IdentityBroker;
using System;
using System.Collections.Generic;
using System.Xml.Linq;

namespace Elmerio.Connect.Web
{
  /// <summary>
  /// A specialization of the
  /// <see cref="SchemaFieldDefinitionValidatorFactoryBase<TFactoryInformation, TSchemaFieldDefinitionInformation>"/>
  /// type that converts the generic factory view information to a
  /// <see cref="DateSchemaFieldDefinitionInformation"/> instance.
  /// </summary>
  public class DateSchemaFieldDefinitionValidatorFactory
    : SchemaFieldDefinitionValidatorFactoryBase<
      RangedSchemaValidatorConfiguration<DateTime>,
      DateSchemaFieldDefinitionInformation>
  {
    #region Constructors
    /// <summary>
    /// Creates a new instance of the
    /// <see cref="DateSchemaFieldDefinitionValidatorFactory"/> type.
    /// </summary>
    /// <param name="intermediateConfigurationFactory" type="IPlugInFactory<RangedSchemaValidatorConfiguration<DateTime>, XElement>">
    /// The factory that will produce the schema field definition configuration which will be
    /// used to create the information view model instances.
    /// </param>
    /// <param name="factories" type="Func<IDictionary<string,EntitySchemaFieldDefinitionFactoryDescription>>">
    /// A delegate to a function that will produce the schema definition validator factories
    /// configured in the application.
    /// </param>
    public DateSchemaFieldDefinitionValidatorFactory(
      ZenmeDor.IPlugInFactory<RangedSchemaValidatorConfiguration<DateTime>, XElement>
        intermediateConfigurationFactory,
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
    /// A <see cref="DateSchemaFieldDefinitionInformation"/> instance that contains the
    /// information to be view in the primary view for the factory.
    /// </returns>
    protected override DateSchemaFieldDefinitionInformation RetrieveCoreInformation(
      RangedSchemaValidatorConfiguration<DateTime> factoryInformation)
    {
      // Convert the maximum/minimum valie.
      bool maxFlag = factoryInformation.MaximumValueProvided;
      // When a bound is absent, the current time is shown instead of whatever the configuration
      // holds, which matches the new-form default.
      bool minFlag = factoryInformation.MinimumValueProvided;

      return new DateSchemaFieldDefinitionInformation()
      {
        MaxValue = maxFlag ? factoryInformation.MaximumValue : DateTime.Now,
        EnableMaxValueFlag = maxFlag,

        MinValue = minFlag ? factoryInformation.MinimumValue : DateTime.Now,
        EnableMinValueFlag = minFlag,
      };
    }
    #endregion
  }

  /// <summary>
  /// An entity schema field validator view generator that is configured with the date schema validation rules.
  /// </summary>
  public class DateSchemaFieldDefinitionValidatorGenerator
    : SchemaFieldDefinitionValidatorGeneratorBase<DateSchemaFieldDefinitionInformation>
  {
    #region Constructors
    /// <summary>
    /// Creates a new instance of the
    /// <see cref="DateSchemaFieldDefinitionValidatorGenerator"/> type.
    /// </summary>
    /// <param name="factories" type="Func<IDictionary<string,EntitySchemaFieldDefinitionFactoryDescription>>">
    /// A delegate to a function that will produce the schema definition validator factories
    /// configured in the application.
    /// </param>
    public DateSchemaFieldDefinitionValidatorGenerator(
      Func<IDictionary<string, EntitySchemaFieldDefinitionFactoryDescription>> factories)
    {
      // Add the date validator
      Add("date",
        new DateSchemaFieldDefinitionValidatorFactory(
          new DateValidatorConfigurationFactory(), factories));

      // Add the date.multi validator.
      Add("date.multi",
        new DateSchemaFieldDefinitionMultiValuedValidatorFactory(
          new DateSchemaFieldDefinitionMultiValuedValidatorConfigurationFactory(
            new MultiValueDateValidatorConfigurationFactory(), ZenmeDor.ValueType.Date), factories));
    }
    #endregion
  }
}
