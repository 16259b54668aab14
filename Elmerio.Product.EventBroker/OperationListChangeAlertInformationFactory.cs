/*
 * Produces an error-level alert about an operation list that carries the list's id and, when
 * given, its name as extended attributes. The one-argument constructor passes a null name, which
 * CreateAgentInformation treats like an empty one and omits.
 */
namespace Elmerio.Product.EventBroker
{
    using System;
    using System.Xml.Linq;

    public class OperationListChangeAlertInformationFactory : IAlertInformationFactory
    {
        #region Constants

        public const string Name = "OperationListCompletionAlert"; 
        #endregion

        #region External Properties

        /// <summary>
        /// These are the child element names under the extended-attributes element, and each child
        /// holds its value in the shared value attribute.
        /// </summary>
        public static readonly XName OperationListIdElement = "OperationListId";

        public static readonly XName OperationListNameElement = "OperationListName"; 
        #endregion

        #region Constructors and Destructors

        public OperationListChangeAlertInformationFactory(Guid operationListId)
            : this(operationListId, null)
        {
        }

        public OperationListChangeAlertInformationFactory(Guid operationListId, string operationListName)
        {
            _OperationListId = operationListId;
            _OperationListName = operationListName;
        } 
        #endregion

        #region Public Methods and Operators

        public AlertInformation CreateAgentInformation()
        {
            var values = new XElement(AlertValues.ExtendedAttributesElementName, 
                new XElement(OperationListIdElement, new XAttribute(AlertValues.ExtendedAttributeValueAttributeName, _OperationListId)));

            // This check uses IsNullOrEmpty rather than IsNullOrWhiteSpace as the agent factory
            // does, so a whitespace-only name such as " " is still written as an element.
            if (!string.IsNullOrEmpty(_OperationListName))
            {
                values.Add(new XElement(OperationListNameElement, new XAttribute(AlertValues.ExtendedAttributeValueAttributeName, _OperationListName)));
            }

            var lcInformation = new AlertInformation(Name, AlertLevel.Error, values);

            return lcInformation;
        } 
        #endregion

        #region Data Members

        /// <summary>
        /// Both fields are set once by the constructor, so repeated calls build alerts with the
        /// same id and name.
        /// </summary>
        private readonly Guid _OperationListId;

        private readonly string _OperationListName; 
        #endregion
    }
}
