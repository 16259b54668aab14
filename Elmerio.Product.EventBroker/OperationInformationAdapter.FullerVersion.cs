/*
 * Serialises operation configuration information to an Operation XML element by reusing the
 * generic base adapter, and adds the success and failure actions as attributes on the failure
 * element.
 */
using System.Xml.Linq;
using ZenmeDor;

namespace Elmerio.Product.EventBroker
{
    public class OperationInformationAdapter : OperationInformationAdapterBase<IOperationConfigurationInformation>, IOperationInformationAdapter
    {
        public OperationInformationAdapter()
            : base(OperationInformationAttributeBase.OperationElementName)
        {}

        /// <summary>
        /// The new modifier hides the base method that has the same signature; the body only
        /// delegates to it.
        /// </summary>
        public new XElement Transform(IOperationFactoryInformation sourceValue)
        {
            return base.Transform(sourceValue);
        }

        /// <summary>
        /// XElement.Add throws if the failure element already has an attribute with either of these
        /// names.
        /// </summary>
        protected override void ManipulateFailureElement(IOperationConfigurationInformation sourceValue, XElement failureElement)
        {
            failureElement.Add(new XAttribute(SuccessActionAttributeName, sourceValue.SuccessAction));

            failureElement.Add(new XAttribute(FailureActionAttributeName, sourceValue.FailureAction));
        }
    }
}
