using System;
using System.Xml.Linq;

namespace Elmerio.Product.EventBroker
{
    /// <summary>
    /// Definition of an operation for an <see cref="IOperationListInformation"/>.
    /// </summary>
    public class OperationConfigurationInformation
        : OperationConfigurationInformationBase, IOperationConfigurationInformation
    {
        #region Constructors

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="operationListId">The id of the operation list that this operation is associated with.</param>
		/// <param name="operationId">Id of the operation.</param>
		/// <param name="plugInName">Fully qualified type name of the plug-in for component instance to permit or deny the action.</param>
		/// <param name="xmlConfiguration">XML for the control permit or deny component.</param>
		public OperationConfigurationInformation(Guid operationListId, Guid operationId, string plugInName, XElement xmlConfiguration)
			: base(operationListId, operationId, plugInName, xmlConfiguration)
		{
		}

		#endregion

		#region Properties

		/// <see cref="IOperationConfigurationInformation.SuccessAction"/>
        public OperationAction SuccessAction { get; set; }

		/// <see cref="IOperationConfigurationInformation.FailureAction"/>
        public OperationAction FailureAction { get; set; }

        #endregion
    }
}
