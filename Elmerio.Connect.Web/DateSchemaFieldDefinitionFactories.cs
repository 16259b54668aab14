using ZenmeDor;
using Elmerio.Product.IdentityBroker;
using System;
using System.Collections.Generic;
using System.Xml.Linq;

namespace Elmerio.Connect.Web
{
  /// <summary>
  /// A plug-in factory that produces multi-valued date validator configuration whose inner
  /// ranged validator configuration uses the specified value type.
  /// </summary>
  public class DateSchemaFieldDefinitionMultiValuedValidatorConfigurationFactory
    : IPlugInFactory<
      SingularInnerValidatorMultiValuedSchemaValidatorConfiguration<RangedSchemaValidatorConfiguration<DateTime>>,
      XElement>
  {
    #region Fields
    /// <summary>
    /// The factory wraps another plug-in factory and rebuilds its result, changing only the value
    /// type of the inner ranged configuration.
    /// </summary>
    private readonly IPlugInFactory<
      SingularInnerValidatorMultiValuedSchemaValidatorConfiguration<RangedSchemaValidatorConfiguration<DateTime>>,
      XElement> _InnerConfigurationFactory;

    private readonly ZenmeDor.ValueType _ValueType;
    #endregion

    #region Constructors
    /// <summary>
    /// Creates a new instance of the
    /// <see cref="DateSchemaFieldDefinitionMultiValuedValidatorConfigurationFactory"/>
    /// type.
    /// </summary>
    /// <param name="innerConfigurationFactory">
    /// The factory that produces the original multi-valued validator configuration.
    /// </param>
    /// <param name="valueType">
    /// The value type of the inner ranged validator configuration.
    /// </param>
    public DateSchemaFieldDefinitionMultiValuedValidatorConfigurationFactory(
      IPlugInFactory<
        SingularInnerValidatorMultiValuedSchemaValidatorConfiguration<RangedSchemaValidatorConfiguration<DateTime>>,
        XElement> innerConfigurationFactory,
      ZenmeDor.ValueType valueType)
    {
      _InnerConfigurationFactory = innerConfigurationFactory;
      _ValueType = valueType;
    }
    #endregion

    #region Methods
    /// <summary>
    /// Creates the multi-valued validator configuration from the specified factory information.
    /// </summary>
    /// <param name="factoryInformation">
    /// The factory information.
    /// </param>
    /// <returns>
    /// The multi-valued validator configuration.
    /// </returns>
    public SingularInnerValidatorMultiValuedSchemaValidatorConfiguration<RangedSchemaValidatorConfiguration<DateTime>> CreateComponent(
      XElement factoryInformation)
    {
      SingularInnerValidatorMultiValuedSchemaValidatorConfiguration<RangedSchemaValidatorConfiguration<DateTime>> configuration =
        _InnerConfigurationFactory.CreateComponent(factoryInformation);

      // The inner configuration is read directly, so the wrapped factory must always produce one.
      RangedSchemaValidatorConfiguration<DateTime> innerValidatorConfiguration =
        configuration.InnerValidatorConfiguration;

      // A new configuration is built instead of editing the old one. The factory name, counts,
      // bounds and provided flags are all copied, and only the value type is replaced by the one
      // given to the constructor.
      return new SingularInnerValidatorMultiValuedSchemaValidatorConfiguration<RangedSchemaValidatorConfiguration<DateTime>>(
        configuration.FactoryName, configuration.MinimumCount, configuration.MaximumCount)
      {
        InnerValidatorConfiguration = new RangedSchemaValidatorConfiguration<DateTime>(
          innerValidatorConfiguration.FactoryName,
          _ValueType,
          new MinValueValidatorConfiguration<DateTime>(
            innerValidatorConfiguration.MinimumValue, innerValidatorConfiguration.MinimumValueProvided),
          new MaxValueValidatorConfiguration<DateTime>(
            innerValidatorConfiguration.MaximumValue, innerValidatorConfiguration.MaximumValueProvided))
      };
    }
    #endregion
  }

  /// <summary>
  /// A specialization of the
  /// <see cref="SchemaFieldDefinitionValidatorFactoryBase<TFactoryInformation, TSchemaFieldDefinitionInformation>"/>
  /// type that converts the generic factory view information to a
  /// <see cref="DateSchemaFieldDefinitionInformation"/> instance.
  /// </summary>
  public class DateSchemaFieldDefinitionMultiValuedValidatorFactory
    : SchemaFieldDefinitionValidatorFactoryBase<
      SingularInnerValidatorMultiValuedSchemaValidatorConfiguration<RangedSchemaValidatorConfiguration<DateTime>>,
      DateSchemaFieldDefinitionInformation>
  {
    #region Constructors
    /// <summary>
    /// Creates a new instance of the
    /// <see cref="DateSchemaFieldDefinitionMultiValuedValidatorFactory"/>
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
    public DateSchemaFieldDefinitionMultiValuedValidatorFactory(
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
    /// A <see cref="DateSchemaFieldDefinitionInformation"/> instance that contains the
    /// information to be view in the primary view for the factory.
    /// </returns>
    protected override DateSchemaFieldDefinitionInformation RetrieveCoreInformation(
      SingularInnerValidatorMultiValuedSchemaValidatorConfiguration<RangedSchemaValidatorConfiguration<DateTime>> factoryInformation)
    {
      // The bounds are copied even when their flags are false. The enable flags alone decide
      // whether the adapter stores them again.
      RangedSchemaValidatorConfiguration<DateTime> innerValidatorConfiguration =
        factoryInformation.InnerValidatorConfiguration;

      return new DateSchemaFieldDefinitionInformation()
      {
        // Convert the range information.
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
