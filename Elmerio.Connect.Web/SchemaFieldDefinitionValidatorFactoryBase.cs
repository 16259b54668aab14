using System;
using System.Collections.Generic;
using System.Xml.Linq;

using ZenmeDor;
using Elmerio.Product.IdentityBroker;

namespace Elmerio.Connect.Web
{
    /// <summary>
    /// A base class for generating view information from an <see cref="EntitySchemaFieldValidatorConfiguration" />.
    /// </summary>
    /// <typeparam name="TConfiguration">
    /// The type of the configuration this validator creates.
    /// </typeparam>
    /// <typeparam name="TViewInformation">
    /// The type of the view information this factory produces.
    /// </typeparam>
    public abstract class SchemaFieldDefinitionValidatorFactoryBase<TConfiguration, TViewInformation> : IPlugInFactory<TViewInformation, EntitySchemaFieldDefinitionConfiguration> where TConfiguration : CoreSchemaValidatorConfiguration where TViewInformation : SchemaFieldDefinitionInformation
    {
        /// <summary>
        /// Turns the adapted XElement into the typed configuration that RetrieveCoreInformation
        /// reads.
        /// </summary>
        private readonly IPlugInFactory<TConfiguration, XElement> _IntermediateConfigurationFactory;

        /// <summary>
        /// Called on every request rather than stored, so KnownTypes reflects the factories
        /// registered when the view is built.
        /// </summary>
        private readonly Func<IDictionary<string, EntitySchemaFieldDefinitionFactoryDescription>> _Factories;

        protected SchemaFieldDefinitionValidatorFactoryBase(IPlugInFactory<TConfiguration, XElement> intermediateConfigurationFactory, Func<IDictionary<string, EntitySchemaFieldDefinitionFactoryDescription>> factories)
        {
            _IntermediateConfigurationFactory = intermediateConfigurationFactory;

            _Factories = factories;
        }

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
        TViewInformation IPlugInFactory<TViewInformation, EntitySchemaFieldDefinitionConfiguration>.CreateComponent(EntitySchemaFieldDefinitionConfiguration factoryInformation)
        {
            // Copies only the range, length and count settings; the adapter below is fed from
            // these five values alone.
            var sourceValidator = factoryInformation.ValidatorInformation;

            var validatorInformation = new EntitySchemaFieldValidatorInformation()
                {
                    MinValue = sourceValidator.MinValue,
                    MaxValue = sourceValidator.MaxValue,
                    MaxLength = sourceValidator.MaxLength,
                    MinCount = sourceValidator.MinCount,
                    MaxCount = sourceValidator.MaxCount
                };

            // Converts the flat settings into the XElement format that the intermediate factory
            // parses.
            var transformedInformation = new EntitySchemaFieldValidatorInformationAdapter().Transform(validatorInformation);

            TConfiguration innerConfigurationValue = _IntermediateConfigurationFactory.CreateComponent(transformedInformation);
            
            // Calls the private overload; this explicit interface method does not call itself
            // recursively.
            var component = CreateComponent(innerConfigurationValue);

            // Identity and flag fields are set only after the core information is built, so
            // RetrieveCoreInformation must not depend on them.
            component.FieldName = factoryInformation.FieldName.ToString();

            component.Key = factoryInformation.Key;

            component.ReadOnly = factoryInformation.ReadOnly;

            component.Required = factoryInformation.Required;

            component.ValidatorName = factoryInformation.ValidatorFactoryName;

            // SchemaKey receives the definition's Id, while Key receives its Key; the two are kept
            // separate.
            component.SchemaKey = factoryInformation.Id;

            return component;
        }

        #endregion

        /// <summary>
        /// Adds KnownTypes on top of the subclass result, so subclasses never have to fill it in
        /// themselves.
        /// </summary>
        private TViewInformation CreateComponent(TConfiguration factoryInformation)
        {
            var retVal = RetrieveCoreInformation(factoryInformation);

            retVal.KnownTypes = _Factories();

            return retVal;
        }

        /// <summary>
        /// Retrieves the core information. 
        /// </summary>
        /// <param name="factoryInformation">
        /// The factory information.
        /// </param>
        /// <returns>
        /// The <see cref="TViewInformation"/>.
        /// </returns>
        protected abstract TViewInformation RetrieveCoreInformation(TConfiguration factoryInformation);
    }
}
