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
  /// <see cref="TimestampSchemaFieldDefinitionInformation"/> instance.
  /// </summary>
  public class TimestampSchemaFieldDefinitionValidatorFactory
    : SchemaFieldDefinitionValidatorFactoryBase<
      RangedSchemaValidatorConfiguration<DateTime>,
      TimestampSchemaFieldDefinitionInformation>
  {
    #region Constructors
    /// <summary>
    /// Creates a new instance of the
    /// <see cref="TimestampSchemaFieldDefinitionValidatorFactory"/> type.
    /// </summary>
    /// <param name="intermediateConfigurationFactory" type="IPlugInFactory<RangedSchemaValidatorConfiguration<DateTime>, XElement>">
    /// The factory that will produce the schema field definition configuration which will be
    /// used to create the information view model instances.
    /// </param>
    /// <param name="factories" type="Func<IDictionary<string,EntitySchemaFieldDefinitionFactoryDescription>>">
    /// A delegate to a function that will produce the schema definition validator factories
    /// configured in the application.
    /// </param>
    public TimestampSchemaFieldDefinitionValidatorFactory(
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
    /// A <see cref="TimestampSchemaFieldDefinitionInformation"/> instance that contains the
    /// information to be view in the primary view for the factory.
    /// </returns>
    protected override TimestampSchemaFieldDefinitionInformation RetrieveCoreInformation(
      RangedSchemaValidatorConfiguration<DateTime> factoryInformation)
    {
      // Convert the maximum/minimum valie.
      bool maxFlag = factoryInformation.MaximumValueProvided;
      // Missing bounds are shown as the current time. With the flag false, the adapter discards
      // that value on save.
      bool minFlag = factoryInformation.MinimumValueProvided;

      return new TimestampSchemaFieldDefinitionInformation()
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
  /// An entity schema field validator view generator that is configured with the timestamp schema validation rules.
  /// </summary>
  public class TimestampSchemaFieldDefinitionValidatorGenerator
    : SchemaFieldDefinitionValidatorGeneratorBase<TimestampSchemaFieldDefinitionInformation>
  {
    #region Constructors
    /// <summary>
    /// Creates a new instance of the
    /// <see cref="TimestampSchemaFieldDefinitionValidatorGenerator"/> type.
    /// </summary>
    /// <param name="factories" type="Func<IDictionary<string,EntitySchemaFieldDefinitionFactoryDescription>>">
    /// A delegate to a function that will produce the schema definition validator factories
    /// configured in the application.
    /// </param>
    public TimestampSchemaFieldDefinitionValidatorGenerator(
      Func<IDictionary<string, EntitySchemaFieldDefinitionFactoryDescription>> factories)
    {
      // Add the timestamp validator
      Add("timestamp",
        new TimestampSchemaFieldDefinitionValidatorFactory(
          new TimestampValidatorConfigurationFactory(), factories));

      // Add the timestamp.multi validator.
      Add("timestamp.multi",
        new TimestampSchemaFieldDefinitionMultiValuedValidatorFactory(
          new DateSchemaFieldDefinitionMultiValuedValidatorConfigurationFactory(
            new MultiValueTimestampValidatorConfigurationFactory(), ZenmeDor.ValueType.Timestamp), factories));
    }
    #endregion
  }
}
