using System;
using System.Xml.Linq;

namespace Elmerio.Product.EventBroker
{
    /// <summary>
    /// Information needed to create an <see cref="IOperation"/>.
    /// </summary>
    public class OperationInformation
        : IOperationInformation
    {
        #region Constructors

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="operationId">The of the operation list that this operation is associated with.</param>
        /// <param name="configuration">The configuration for the operation.</param>
        public OperationInformation(Guid operationId, XElement configuration)
        {
            // Only the configuration is checked; an empty id is accepted.
            if (configuration == null)
            {
                throw new ArgumentNullException("configuration");
            }

            // The constructor parameter is stored as the operation list id, not as an operation
            // id.
            OperationListId = operationId;
            Configuration = configuration;
        }
        
        /// <summary>
        /// The id of the operation list component that this operation is associated with.
        /// </summary>
        public Guid OperationListId { get; private set; }

        /// <summary>
        /// The configuration for the operation.
        /// </summary>
        public XElement Configuration { get; private set; }

        #endregion
    }
}
