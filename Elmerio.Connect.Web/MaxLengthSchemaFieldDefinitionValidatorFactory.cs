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
  /// <see cref="MaxLengthSchemaFieldDefinitionInformation"/> instance.
  /// </summary>
  public class MaxLengthSchemaFieldDefinitionValidatorFactory
    : SchemaFieldDefinitionValidatorFactoryBase<
      MaxLengthSchemaValidatorConfiguration,
      MaxLengthSchemaFieldDefinitionInformation>
  {
    #region Constructors
    /// <summary>
    /// Creates a new instance of the
    /// <see cref="MaxLengthSchemaFieldDefinitionValidatorFactory"/> type.
    /// </summary>
    /// <param name="intermediateConfigurationFactory" type="IPlugInFactory<MaxLengthSchemaValidatorConfiguration, XElement>">
    /// The factory that will produce the schema field definition configuration which will be
    /// used to create the information view model instances.
    /// </param>
    /// <param name="factories" type="Func<IDictionary<string,EntitySchemaFieldDefinitionFactoryDescription>>">
    /// A delegate to a function that will produce the schema definition validator factories
    /// configured in the application.
    /// </param>
    public MaxLengthSchemaFieldDefinitionValidatorFactory(
      ZenmeDor.IPlugInFactory<MaxLengthSchemaValidatorConfiguration, XElement>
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
    /// A <see cref="MaxLengthSchemaFieldDefinitionInformation"/> instance that contains the
    /// information to be view in the primary view for the factory.
    /// </returns>
    protected override MaxLengthSchemaFieldDefinitionInformation RetrieveCoreInformation(
      MaxLengthSchemaValidatorConfiguration factoryInformation)
    {

      // Single-valued fields have no value counts, so only the length limit and its flag are
      // carried into the view.
      return new MaxLengthSchemaFieldDefinitionInformation()
      {
        MaxLength = factoryInformation.MaximumLength,
        EnableMaxLengthFlag = factoryInformation.MaximumLengthProvided
      };
    }
    #endregion
  }
}
