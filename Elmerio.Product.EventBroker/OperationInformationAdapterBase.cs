using System;
using System.Xml.Linq;
using ZenmeDor;

namespace Elmerio.Product.EventBroker
{
	/// <summary>
	/// Base class for an adapter of an <see cref="IOperationConfigurationInformationBase"/>.
	/// </summary>
	public abstract class OperationInformationAdapterBase<TConfiguration>
		: OperationInformationAttributeBase, IValueAdapter<XElement, TConfiguration>
		where TConfiguration : IOperationConfigurationInformationBase
	{
		#region Fields

		private readonly XName _OperationElementName;

		#endregion

		#region Constructors

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="operationElementName">The name of the operation element.</param>
        protected OperationInformationAdapterBase(XName operationElementName)
		{
			if (operationElementName == null)
			{
				throw new ArgumentNullException("operationElementName");
			}

			_OperationElementName = operationElementName;
		}

		#endregion

		#region Methods

		/// <see cref="IValueAdapter{TSource, TDestination}.Transform"/>
        public XElement Transform(TConfiguration sourceValue)
		{
            // The Failure element is always written, even with zero retries, so reading the XML
            // back finds the same values rather than the factory defaults.
            var failureElement = new XElement(FailureElementName,
                new XAttribute(RetryCountAttributeName, sourceValue.Retries),
                new XAttribute(RetryWaitPeriodAttributeName, sourceValue.RetryWait));

            // Each hook runs after the standard content of its element is built and before the
            // element is placed in the root, so subclasses can add to or change it.
            ManipulateFailureElement(sourceValue, failureElement);

            var agentsElement = new XElement(AgentsElementName);
            sourceValue.Agents.Visit(agent => agentsElement.Add(new XElement(AgentElementName, new XAttribute(AgentKeyAttributeName, agent.Key), new XAttribute(IdAttributeName, agent.Value))));

            ManipulateAgentsElement(sourceValue, agentsElement);

            // Child order is Failure, Agents, then the extended configuration; the factories find
            // children by name, so order does not affect reading back.
            var operationElement = new XElement(_OperationElementName,
                new XAttribute(IdAttributeName, sourceValue.OperationId),
                new XAttribute(PlugInAttributeName, sourceValue.PlugInName),
                failureElement,
                agentsElement,
				sourceValue.XmlConfiguration);

            // The root hook runs last and sees the complete operation element.
            ManipulateRootElement(sourceValue, operationElement);

            return operationElement;
		}
        
		/// <summary>
		/// Any custom manipulation of the agents element after the standard data has been inteprated can be done here.
		/// </summary>
		/// <param name="sourceValue">Information to find out more about the configuration to add.</param>
		/// <param name="agentsElement">The agent element that is going to be added.</param>
        protected virtual void ManipulateAgentsElement(TConfiguration sourceValue, XElement agentsElement)
        {
        }

		/// <summary>
		/// Any custom manipulation of the failure element after the standard data has been inteprated can be done here.
		/// </summary>
		/// <param name="sourceValue">Information to find out more about the configuration to add.</param>
		/// <param name="failureElement">The failure element.</param>
        protected virtual void ManipulateFailureElement(TConfiguration sourceValue, XElement failureElement)
        {
        }

		/// <summary>
		/// Any custom manipulation of the root element for the operation list instance.
		/// </summary>
		/// <param name="sourceValue">Information to find out more about the configuration to add.</param>
		/// <param name="rootElement">The root element for the operation list.</param>
		protected virtual void ManipulateRootElement(TConfiguration sourceValue, XElement rootElement)
		{
		}

		#endregion
	}
}
