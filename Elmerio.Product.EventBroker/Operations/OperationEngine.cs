using System.Linq;
using System.Xml.Linq;

namespace Elmerio.Product.EventBroker
{
    /// <summary>
    /// The configuration document of the operation engine, rebuilt from its current state.
    /// </summary>
    public partial class OperationEngine
    {
        /// <summary>
        /// Builds the operation engine configuration from the current change id and operation lists, in the form
        /// the engine reads at initialization.
        /// </summary>
        /// <returns>The configuration document.</returns>
        private XDocument GenerateEngineConfiguration()
        {
            var operationConfigurationElement = new XElement(OperationConfigurationElementName,
                this._OperationListRepository.GetAllOperationLists().Select(this._OperationListInformationAdapter.Transform));

            return new XDocument(
                        ExtensionMethods.GetXDeclaration(),
                        new XElement(EngineName,
                                     ExtensionMethods.CreateChangeIdAttribute(this._ChangeId),
                                     operationConfigurationElement));
        }
    }
}
