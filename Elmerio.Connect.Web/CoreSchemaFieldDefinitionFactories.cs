using Elmerio.Product.IdentityBroker;
using System;
using System.Collections.Generic;
using System.Xml.Linq;

namespace Elmerio.Connect.Web
{
  /// <summary>
  /// A specialization of the <see cref="SchemaFieldDefinitionValidatorFactoryBase<TFactoryInformation, TSchemaFieldDefinitionInformation>"/>
  /// type that converts the generic factory view information to a
  /// <see cref="SchemaFieldDefinitionInformation"/> instance.
  /// </summary>
  /// <remarks>
  /// This factory is designed for use with the core entity schema validation rules.
  /// </remarks>
  public class CoreSchemaFieldDefinitionMultiValuedValidatorFactory
    : SchemaFieldDefinitionValidatorFactoryBase<
      SingularInnerValidatorMultiValuedSchemaValidatorConfiguration<CoreSchemaValidatorConfiguration>,
      SchemaFieldDefinitionInformation>
  {
    #region Constructors
    /// <summary>
    /// Creates a new instance of the
    /// <see cref="CoreSchemaFieldDefinitionMultiValuedValidatorFactory"/> type.
    /// </summary>
    /// <param name="intermediateConfigurationFactory" type="IPlugInFactory<SingularInnerValidatorMultiValuedSchemaValidatorConfiguration<CoreSchemaValidatorConfiguration>, XElement>">
    /// The factory that will produce the schema field definition configuration which will be
    /// used to create the information view model instances.
    /// </param>
    /// <param name="factories" type="Func<IDictionary<string,EntitySchemaFieldDefinitionFactoryDescription>>">
    /// A delegate to a function that will produce the schema definition validator factories
    /// configured in the application.
    /// </param>
    public CoreSchemaFieldDefinitionMultiValuedValidatorFactory(
      ZenmeDor.IPlugInFactory<
        SingularInnerValidatorMultiValuedSchemaValidatorConfiguration<CoreSchemaValidatorConfiguration>,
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
    /// A <see cref="SchemaFieldDefinitionInformation"/> instance that contains the information
    /// to be view in the primary view for the factory.
    /// </returns>
    protected override SchemaFieldDefinitionInformation RetrieveCoreInformation(
      SingularInnerValidatorMultiValuedSchemaValidatorConfiguration<CoreSchemaValidatorConfiguration> factoryInformation)
    {
      // Only the value count limits and their flags are carried into the view. The inner core
      // validator has no editable range here.
      return new SchemaFieldDefinitionInformation()
      {
        // Convert the range information.
        MaxValueCount = factoryInformation.MaximumCount,
        EnableMaxValueCountFlag = factoryInformation.MaximumCountProvided,

        MinValueCount = factoryInformation.MinimumCount,
        EnableMinValueCountFlag = factoryInformation.MinimumCountProvided,
      };
    }
    #endregion
  }

  /// <summary>
  /// A specialization of the <see cref="SchemaFieldDefinitionValidatorFactoryBase<TFactoryInformation, TSchemaFieldDefinitionInformation>"/>
  /// type that converts the generic factory view information to a
  /// <see cref="SchemaFieldDefinitionInformation"/> instance.
  /// </summary>
  /// <remarks>
  /// This factory is designed for use with the core entity schema validation rules.
  /// </remarks>
  public class CoreSchemaFieldDefinitionValidatorFactory
    : SchemaFieldDefinitionValidatorFactoryBase<
      CoreSchemaValidatorConfiguration,
      SchemaFieldDefinitionInformation>
  {
    #region Constructors
    /// <summary>
    /// Creates a new instance of the
    /// <see cref="CoreSchemaFieldDefinitionValidatorFactory"/> type.
    /// </summary>
    /// <param name="intermediateConfigurationFactory" type="IPlugInFactory<CoreSchemaValidatorConfiguration, XElement>">
    /// The factory that will produce the schema field definition configuration which will be
    /// used to create the information view model instances.
    /// </param>
    /// <param name="factories" type="Func<IDictionary<string,EntitySchemaFieldDefinitionFactoryDescription>>">
    /// A delegate to a function that will produce the schema definition validator factories
    /// configured in the application.
    /// </param>
    public CoreSchemaFieldDefinitionValidatorFactory(
      ZenmeDor.IPlugInFactory<CoreSchemaValidatorConfiguration, XElement> intermediateConfigurationFactory,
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
    /// A <see cref="SchemaFieldDefinitionInformation"/> instance that contains the information
    /// to be view in the primary view for the factory.
    /// </returns>
    protected override SchemaFieldDefinitionInformation RetrieveCoreInformation(
      CoreSchemaValidatorConfiguration factoryInformation)
    {
      // Single-valued core validators have no extra settings to show, so an empty view model is
      // enough.
      return new SchemaFieldDefinitionInformation();
    }
    #endregion
  }

  /// <summary>
  /// An entity schema field validator view generator that is configured with the core schema validation rules.
  /// </summary>
  public class CoreSchemaFieldDefinitionValidatorGenerator 
    : SchemaFieldDefinitionValidatorGeneratorBase<SchemaFieldDefinitionInformation>
  {
    #region Constructors
    /// <summary>
    /// Creates a new instance of the
    /// <see cref="CoreSchemaFieldDefinitionValidatorGenerator"/> type.
    /// </summary>
    /// <param name="factories" type="Func<IDictionary<string,EntitySchemaFieldDefinitionFactoryDescription>>">
    /// A delegate to a function that will produce the schema definition validator factories
    /// configured in the application.
    /// </param>
    public CoreSchemaFieldDefinitionValidatorGenerator(
      Func<IDictionary<string, EntitySchemaFieldDefinitionFactoryDescription>> factories)
    {
      // Add the boolean validator
      Add("boolean",
        new CoreSchemaFieldDefinitionValidatorFactory(
          new BooleanValidatorConfigurationFactory(), factories));

      // Add the binary validator
      Add("binary",
        new CoreSchemaFieldDefinitionValidatorFactory(
          new ByteArrayValidatorConfigurationFactory(), factories));

      // Add the dn validator
      Add("dn",
        new CoreSchemaFieldDefinitionValidatorFactory(
          new DistinguishedNameValidatorConfigurationFactory(), factories));

      // Add the guid validator
      Add("guid",
        new CoreSchemaFieldDefinitionValidatorFactory(
          new GuidValidatorConfigurationFactory(), factories));

      // Add the boolean.multi validator
      Add("boolean.multi",
        new CoreSchemaFieldDefinitionMultiValuedValidatorFactory(
          new MultiValueBooleanValidatorConfigurationFactory(), factories));

      // Add the dn.multi validator
      Add("dn.multi",
        new CoreSchemaFieldDefinitionMultiValuedValidatorFactory(
          new MultiValueDistinguishedNameValidatorConfigurationFactory(), factories));

      // Add the guid.multi validator
      Add("guid.multi",
        new CoreSchemaFieldDefinitionMultiValuedValidatorFactory(
          new MultiValueGuidValidatorConfigurationFactory(), factories));
    }
    #endregion
  }
}
