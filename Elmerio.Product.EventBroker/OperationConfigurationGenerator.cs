using System;
using System.Collections.Generic;
using System.Xml.Linq;
using ZenmeDor;

namespace Elmerio.Product.EventBroker
{
	/// <summary>Generates components for each operation list in the list of operation list configurations.</summary>
	public class OperationConfigurationGenerator : OperationListInformationAttributeBase, IOperationConfigurationGenerator
	{
		private readonly IAgentEngine _AgentEngine;
		private readonly IPlugInFactory<ICheckOperationFactoryInformation, IOperationInformation> _CheckOperationInformationFactory;
		private readonly ILogWriter _LogWriter;
		private readonly IPlugInFactory<ITree<IOperationConfigurationInformation>, IOperationInformation> _OperationConfigurationTreeFactory;
		private readonly IOperationListInformationFactory _OperationListInformationFactory;
		private readonly IStoredValuesEngine _StoredValuesEngine;

		/// <summary>Initializes a new instance of the <see cref="OperationConfigurationGenerator"/> class.</summary>
		/// <param name="operationListInformationFactory">The operation list factory information.</param>
		/// <param name="logWriter">The log writer.</param>
		/// <param name="agentEngine">The agent engine.</param>
		/// <param name="storedValuesEngine">The stored values engine.</param>
		/// <exception cref="ArgumentNullException">
		/// <para><paramref name="operationListInformationFactory"/> is <see langword="null" />.</para>
		/// <para>- or -</para>
		/// <para><paramref name="logWriter"/> is <see langword="null" />.</para>
		/// <para>- or -</para>
		/// <para><paramref name="agentEngine"/> is <see langword="null" />.</para>
		/// <para>- or -</para>
		/// <para><paramref name="storedValuesEngine"/> is <see langword="null" />.</para>
		/// </exception>
		public OperationConfigurationGenerator(IOperationListInformationFactory operationListInformationFactory, ILogWriter logWriter, IAgentEngine agentEngine, IStoredValuesEngine storedValuesEngine)
		{
			if (operationListInformationFactory == null) throw new ArgumentNullException("operationListInformationFactory");
			if (logWriter == null) throw new ArgumentNullException("logWriter");
			if (agentEngine == null) throw new ArgumentNullException("agentEngine");
			if (storedValuesEngine == null) throw new ArgumentNullException("storedValuesEngine");

			_OperationListInformationFactory = operationListInformationFactory;
			_LogWriter = logWriter;
			_AgentEngine = agentEngine;
			_StoredValuesEngine = storedValuesEngine;

			// Both inner factories take the repository and collection from the engines once, at
			// construction. If an engine later replaced them, lists created afterwards would still
			// use the old instances.
			_OperationConfigurationTreeFactory = new OperationConfigurationTreeFactory(new OperationInformationFactory(_LogWriter, _AgentEngine.AgentRepository, _StoredValuesEngine.StoredValueCollection, new OperationConfigurationInformationFactory()));
			_CheckOperationInformationFactory = new CheckOperationInformationFactory(_LogWriter, _AgentEngine.AgentRepository, _StoredValuesEngine.StoredValueCollection, new CheckOperationConfigurationInformationFactory());
		}

		/// <summary>Creates the configured operation lists.</summary>
		/// <param name="xmlCollection">The XML collection of operation lists.</param>
		/// <returns>List of operation lists.</returns>
		/// <exception cref="ArgumentException"><paramref name="xmlCollection" /> <see cref="XName.LocalName" /> does not match <see cref="OperationListConfigurationsElementName" />.</exception>
		/// <exception cref="ArgumentNullException"><paramref name="xmlCollection" /> is <see langword="null" />.</exception>
		public ICollection<IOperationListInformation> CreateComponent(XElement xmlCollection)
		{
			// The root element is checked by full XName, so the namespace must match as well as
			// the local name.
			if (xmlCollection == null) throw new ArgumentNullException("xmlCollection");
			if (xmlCollection.Name != OperationListConfigurationsElementName) throw new ArgumentException(string.Format(OperationResources.UnexpectedElementNameErrorTemplate, OperationListConfigurationsElementName, xmlCollection.Name), GetParameterName(() => xmlCollection));

			// Only direct child list elements are read; elements nested more deeply or with other
			// names are ignored. An empty root produces an empty collection.
			var xmlOperationListConfigurations = xmlCollection.Elements(OperationListElementName);
			var operationListInformationCollection = new List<IOperationListInformation>();
			foreach (var xmlOperationListConfiguration in xmlOperationListConfigurations)
			{
				var operationListInformation = _OperationListInformationFactory.CreateComponent(xmlOperationListConfiguration);
				// The list identifier is read before its children are built, so the check step and
				// each operation are tied to their list.
				var operationListId = operationListInformation.Id;

				// Only the first check element is used, and the check step is optional: if none
				// exists, CheckOperation keeps whatever value the list factory set.
				var xmlCheckOperation = xmlOperationListConfiguration.Element(CheckOperationElementName);
				if (xmlCheckOperation != null) operationListInformation.CheckOperation = _CheckOperationInformationFactory.CreateComponent(new OperationInformation(operationListId, xmlCheckOperation));
				// If the operations element is missing, a null element is wrapped and passed on;
				// how that is handled depends on the tree factory.
				var xmlOperations = xmlOperationListConfiguration.Element(OperationsElementName);
				operationListInformation.Operations = _OperationConfigurationTreeFactory.CreateComponent(new OperationInformation(operationListId, xmlOperations));

				// Lists are returned in document order. Duplicate identifiers are not detected
				// here.
				operationListInformationCollection.Add(operationListInformation);
			}

			return operationListInformationCollection;
		}
	}
}
