using System;

namespace Elmerio.Product.EventBroker
{
    /// <summary>
    /// A queued job that deletes an operation list.
    /// </summary>
    public class DeleteOperationListJobInformation : IDeleteOperationListJobInformation
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DeleteOperationListJobInformation"/> class.
        /// </summary>
        /// <param name="id">The id of the operation list to delete.</param>
        public DeleteOperationListJobInformation(Guid id)
        {
            if (id == Guid.Empty)
            {
                throw new ArgumentOutOfRangeException("id");
            }

            Id = id;
        }

        /// <summary>
        /// Gets the id of the operation list to delete.
        /// </summary>
        public Guid Id { get; private set; }
    }
}
