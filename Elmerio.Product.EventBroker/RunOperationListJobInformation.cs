/*
 * Holds the Guid of a runOperationList job and refuses an empty one.
 */
namespace Elmerio.Product.EventBroker
{
    using System;

    public class RunOperationListJobInformation : IRunOperationListJobInformation
    {
        /// <summary>
        /// The private setter leaves Id fixed once the constructor has run.
        /// </summary>
        public Guid Id { get; private set; }

        public RunOperationListJobInformation(Guid id)
        {
            // Guid.Empty throws ArgumentOutOfRangeException naming id, so no instance ever holds
            // it.
            if (id == Guid.Empty)
            {
                throw new ArgumentOutOfRangeException("id");
            }

            Id = id;
        }
    }
}
