/*
 * Carries the configuration of a newly added operation as a read-only message; the constructor
 * rejects null, so OperationInformation is never null on a built message.
 */
using System;
using ZenmeDor;

namespace Elmerio.Product.EventBroker
{
	/// <summary>
	/// An add operation message.
	/// </summary>
    public class OperationAddedMessage
		: IOperationAddedMessage
	{
		#region Fields

		private readonly IOperationConfigurationInformation _OperationInformation;

		#endregion

        #region Constructors

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="operationInformation">The operation that has been added.</param>
        public OperationAddedMessage(IOperationConfigurationInformation operationInformation)
        {
			// Checking here lets consumers read OperationInformation without testing it for null.
			if (operationInformation == null)
            {
				throw new ArgumentNullException("operationInformation");
            }

			_OperationInformation = operationInformation;
        }

        #endregion

        #region Properties

        /// <see cref="IOperationAddedMessage.OperationInformation"/>
        public IOperationConfigurationInformation OperationInformation
        {
			get { return _OperationInformation; }
        }

        #endregion
    }
}
