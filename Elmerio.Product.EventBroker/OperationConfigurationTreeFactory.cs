/*
 * Builds a linked tree of operation configuration entries from an operation list's XML.
 * CreateComponent chooses the top-level Operation elements and walks them with one enumerator. The
 * first element becomes the root node, and CreateNextOperation recursively turns each following
 * element into the next sibling node. GetChildOperation looks for a nested Operations element
 * under an operation and starts a new enumerator over its Operation children, so the tree nests as
 * deeply as the XML does. Each node's value comes from the injected per-operation factory, which
 * is given the list id and the element.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;
using ZenmeDor;

namespace Elmerio.Product.EventBroker
{
    /// <summary>
    /// Factory constructs a tree of Operation Configuration from input XML data.
    /// </summary>
    public class OperationConfigurationTreeFactory : OperationListInformationAttributeBase, IOperationConfigurationTreeFactory
    {
        #region Fields

        /// <summary>
        /// Per-operation factory that turns one Operation element and the list id into
        /// configuration information; it is called once for each Operation element, at every
        /// nesting level.
        /// </summary>
        private readonly IOperationConfigurationInformationFactory _OperationInformationFactory;

        #endregion

        #region Construction

        /// <summary>
        /// Initializes a new instance of the <see cref="OperationConfigurationTreeFactory"/> class.
        /// </summary>
        /// <param name="operationInformationFactory">The operation information factory.</param>
        /// <exception cref="System.ArgumentNullException">operationInformationFactory</exception>
        public OperationConfigurationTreeFactory(IOperationConfigurationInformationFactory operationInformationFactory)
        {
            // Rejecting null here stops a later NullReferenceException at the first Operation
            // element.
            if (operationInformationFactory == null) throw new ArgumentNullException("operationInformationFactory");

            _OperationInformationFactory = operationInformationFactory;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Creates a tree Operation Configurations based upon data contained in the operation information.
        /// </summary>
        /// <param name="factoryInformation">The operation information.</param>
        /// <returns>
        /// The tree constructed from the information in the input information.
        /// </returns>
        public ITree<IOperationConfigurationInformation> CreateComponent(IOperationInformation factoryInformation)
        {
            var xml = factoryInformation.Configuration;
            // Example: a root named OperationList containing
            // <Operations><Operation/><Operation/></Operations> yields those two elements; a root
            // with any other name is searched only for direct Operation children.
            var operationListNodes = xml.Name == OperationListElementName
                                         ? xml.Elements(OperationsElementName).Elements(OperationElementName)
                                         : xml.Elements(OperationElementName);

            // This single enumerator is shared: the MoveNext below consumes the first element, and
            // CreateNextOperation continues from the second, so the calls must run in this order.
            var operationNodeEnumerator = operationListNodes.GetEnumerator();

            IOperationConfigurationInformation current = null;
            // With no Operation elements, current stays null and the result is a node with no
            // value, no next node and no child.
            if (operationNodeEnumerator.MoveNext())
                current = _OperationInformationFactory.CreateComponent(
                    new OperationInformation(factoryInformation.OperationListId, operationNodeEnumerator.Current));

            ITree<IOperationConfigurationInformation> childOperation = null;
            // Skips the child lookup when no first element was read.
            if (operationNodeEnumerator.Current != null)
                childOperation = GetChildOperation(factoryInformation.OperationListId, operationNodeEnumerator.Current);

            // The sibling chain is built from the same enumerator, which is already past the first
            // element, so the root is never repeated as its own sibling.
            return new Tree<IOperationConfigurationInformation>(current,
                                                                CreateNextOperation(factoryInformation.OperationListId,
                                                                                    operationNodeEnumerator),
                                                                childOperation);
        }

        #region Private

        /// <summary>
        /// Advances the shared enumerator once and builds a node for that element, whose next node
        /// is the recursive result for the elements that remain. Three sibling Operation elements
        /// give a chain of three nodes that ends in null, and the recursion depth equals the
        /// sibling count.
        /// </summary>
        private ITree<IOperationConfigurationInformation> CreateNextOperation(Guid operationListId,
                                                                              IEnumerator<System.Xml.Linq.XElement>
                                                                                  operationListNodes)
        {
            ITree<IOperationConfigurationInformation> childOperation = null;
            IOperationConfigurationInformation current = null;

            if (operationListNodes.MoveNext())
            {
                var currentOperation = operationListNodes.Current;
                // A null element still yields a node, with no value and no child, so the sibling
                // chain is not cut short.
                if (currentOperation != null)
                {
                    current = _OperationInformationFactory.CreateComponent(
                        new OperationInformation(operationListId, currentOperation));

                    // The child subtree uses its own enumerator, so building it does not move the
                    // sibling enumerator.
                    childOperation = GetChildOperation(operationListId, currentOperation);
                }

                return new Tree<IOperationConfigurationInformation>(current,
                                                                    CreateNextOperation(operationListId,
                                                                                        operationListNodes),
                                                                    childOperation);
            }

            // Reached once the enumerator is exhausted; the null ends the sibling chain.
            return null;
        }

        /// <summary>
        /// Returns the subtree for the operation's first nested Operations element, or null when
        /// there is none.
        /// </summary>
        ITree<IOperationConfigurationInformation> GetChildOperation(Guid operationListId, System.Xml.Linq.XElement current)
        {
            ITree<IOperationConfigurationInformation> childOperation = null;

            var childOperations = current.Element(OperationsElementName);
            if (childOperations != null)
            {
                var childOperationList = childOperations.Elements(OperationElementName);
                var childOperationNodeEnumerator = childOperationList.GetEnumerator();

                // Example: <Operation A><Operations><Operation B/><Operation
                // C/></Operations></Operation> gives A a child node B whose next node is C.
                childOperation = CreateNextOperation(operationListId, childOperationNodeEnumerator);
            }

            return childOperation;
        }

        #endregion

        #endregion
    }
}
