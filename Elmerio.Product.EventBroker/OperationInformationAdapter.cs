using System.Xml.Linq;
using ZenmeDor;

namespace Elmerio.Product.EventBroker
{
	/// <summary>
	/// Adapts an <see cref="IOperationConfigurationInformation"/> to an XML <see cref="XElement"/>.
	/// </summary>
	public class OperationInformationAdapter
		: OperationInformationAdapterBase<IOperationConfigurationInformation>, IOperationInformationAdapter
	{
		#region Constructors

		/// <summary>
		/// Constructor.
		/// </summary>
		public OperationInformationAdapter() : base(OperationElementName)
		{
		}

		#endregion

		#region Methods

		/// <summary>
		/// Custom manipulation of the failure element after the standard data has been inteprated can be done here.
		/// </summary>
		/// <param name="sourceValue">Information to find out more about the configuration to add.</param>
		/// <param name="failureElement">The failure element.</param>
        protected override void ManipulateFailureElement(IOperationConfigurationInformation sourceValue, XElement failureElement)
		{
            // The actions go on the Failure element, alongside the retry attributes, which is
            // where the operation factory reads them.
            failureElement.Add(new XAttribute(SuccessActionAttributeName, sourceValue.SuccessAction));
            failureElement.Add(new XAttribute(FailureActionAttributeName, sourceValue.FailureAction));
		}

		#endregion
    }
}
