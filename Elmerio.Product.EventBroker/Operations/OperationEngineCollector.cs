using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace Elmerio.Product.EventBroker
{
    /// <summary>
    ///   The operation lists and operation plug-ins read through the management endpoint as XML.
    /// </summary>
    public partial class OperationEngineCollector
    {
        /// <summary>
        ///   Retrieves every operation list.
        /// </summary>
        /// <returns>The operation list elements.</returns>
        public IEnumerable<XElement> GetAllOperationLists()
        {
            return _OperationEngine.GetOperationLists().Select(_OperationListInformationAdapter.Transform).ToList();
        }

        /// <summary>
        ///   Retrieves the operation lists with the given ids.
        /// </summary>
        /// <param name="operationListIds">The ids of the operation lists.</param>
        /// <returns>The operation list elements.</returns>
        public IEnumerable<XElement> GetOperationLists(IEnumerable<Guid> operationListIds)
        {
            if (operationListIds == null)
            {
                throw new ArgumentNullException("operationListIds");
            }

            return _OperationEngine.GetOperationLists(operationListIds).Select(_OperationListInformationAdapter.Transform).ToList();
        }

        /// <summary>
        ///   Retrieves the operation lists with the given name.
        /// </summary>
        /// <param name="name">The name of the operation lists.</param>
        /// <returns>The operation list elements.</returns>
        public IEnumerable<XElement> GetOperationListsWithName(string name)
        {
            if (name == null)
            {
                throw new ArgumentNullException("name");
            }

            return _OperationEngine.GetOperationLists(name).Select(_OperationListInformationAdapter.Transform).ToList();
        }

        /// <summary>
        ///   Retrieves the details of every operation plug-in.
        /// </summary>
        /// <returns>The operation plug-in detail elements.</returns>
        public IEnumerable<XElement> GetSupportedPlugInOperations()
        {
            return _OperationEngine.GetOperationPlugIns().Select(plugIn => _OperationFactoryDetailsAdapter.Transform(plugIn)).ToList();
        }
    }
}
