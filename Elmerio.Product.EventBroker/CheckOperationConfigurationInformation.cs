using System;
using System.Xml.Linq;

namespace Elmerio.Product.EventBroker
{
	/// <summary>
	/// Definition of a check operation for an <see cref="IOperationListInformation"/>.
	/// </summary>
	public class CheckOperationConfigurationInformation
		: OperationConfigurationInformationBase, ICheckOperationConfigurationInformation
    {
		#region Constructors

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="operationListId">The id of the operation list that this check operation is associated with.</param>
		/// <param name="operationId">Id of the operation.</param>
		/// <param name="plugInName">Fully qualified type name of the plug-in for component instance to permit or deny the action.</param>
		/// <param name="xmlConfiguration">XML for the control permit or deny component.</param>
		public CheckOperationConfigurationInformation(Guid operationListId, Guid operationId, string plugInName, XElement xmlConfiguration)
            : base(operationListId, operationId, plugInName, xmlConfiguration)
        {
        }

        #endregion
    }
}
