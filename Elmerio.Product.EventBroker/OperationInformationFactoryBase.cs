using System;
using System.Xml.Linq;
using ZenmeDor;

namespace Elmerio.Product.EventBroker
{
	/// <summary>A base factory component for creating operation factory information.</summary>
	/// <typeparam name="TFactoryInformation">The type of the factory information.</typeparam>
	/// <typeparam name="TConfigurationInformation">The type of the configuration information.</typeparam>
	public abstract class OperationInformationFactoryBase<TFactoryInformation, TConfigurationInformation> : OperationInformationAttributeBase, IOperationInformationFactoryBase<TFactoryInformation> where TFactoryInformation : IOperationFactoryInformationBase where TConfigurationInformation : IOperationConfigurationInformationBase
	{
		/// <summary>
		/// Both fields are readonly, so one factory instance always checks against the single
		/// element name given at construction.
		/// </summary>
		private readonly IOperationConfigurationInformationFactoryBase<TConfigurationInformation> _ConfigurationInformationFactory;
		private readonly XName _OperationElementName;

		/// <summary>Creates the factory information.</summary>
		/// <param name="configurationInformation">The configuration information.</param>
		/// <returns>The factory information.</returns>
		protected abstract TFactoryInformation CreateFactoryInformation(TConfigurationInformation configurationInformation);

		/// <summary>Initializes a new instance of the <see cref="OperationInformationFactoryBase{TFactoryInformation, TConfigurationInformation}" /> class.</summary>
		/// <param name="configurationInformationFactory">The configuration information factory.</param>
		/// <param name="operationElementName">The expected name of the operation element.</param>
		/// <exception cref="ArgumentNullException"><paramref name="configurationInformationFactory" /> is <see langword="null" />.</exception>
		protected OperationInformationFactoryBase(IOperationConfigurationInformationFactoryBase<TConfigurationInformation> configurationInformationFactory, XName operationElementName)
		{
			if (configurationInformationFactory == null) throw new ArgumentNullException("configurationInformationFactory");

			_ConfigurationInformationFactory = configurationInformationFactory;
			// The element name is not null-checked; a null name makes every non-null element fail
			// the name comparison in CreateComponent.
			_OperationElementName = operationElementName;
		}

		/// <summary>Creates an component factory component.</summary>
		/// <param name="factoryInformation">The factory information.</param>
		/// <returns>The component factory component.</returns>
		/// <exception cref="ArgumentException"><paramref name="factoryInformation" /> <see cref="IOperationInformation.Configuration" /> property contains an invalid name.</exception>
		/// <remarks>This method is threadsafe.</remarks>
		public TFactoryInformation CreateComponent(IOperationInformation factoryInformation)
		{
			// The null check must come first because the next step reads Configuration from this
			// argument.
			if (factoryInformation == null) throw new ArgumentNullException("factoryInformation");

			var xmlConfiguration = factoryInformation.Configuration;
			// XName equality compares namespace and local name, so an element with the right local
			// name in another namespace is still rejected. A null Configuration would throw
			// NullReferenceException here, not ArgumentException.
			if (xmlConfiguration.Name != _OperationElementName) throw new ArgumentException(string.Format(OperationResources.UnexpectedElementNameErrorTemplate, OperationElementName, xmlConfiguration.Name), GetParameterName(() => factoryInformation));

			// Configuration parsing is delegated only after the name check, so the inner factory
			// never sees an element of the wrong kind.
			var configurationInformation = _ConfigurationInformationFactory.CreateComponent(factoryInformation);

			// The final shape of the result is left to the derived class, which adds its logging
			// and agent dependencies to the parsed configuration.
			return CreateFactoryInformation(configurationInformation);
		}
	}
}
