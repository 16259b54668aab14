/*
 * Holds the state and change id of one operation. Both values are copied from factory information
 * or default to Queued with a new change id. The private setters mean only the constructors can
 * assign them.
 */
using System;
using ZenmeDor;

namespace Elmerio.Product.EventBroker
{
    public class OperationStatus : IOperationStatus
    {
        public OperationStatus( IOperationFactoryInformationBase factoryInformation)
        {
            // A null argument throws instead of producing a status with default values.
            if (factoryInformation == null)
            {
                throw new ArgumentNullException("factoryInformation");
            }

            State = factoryInformation.State;
            ChangeId = factoryInformation.ChangeId;
        }

        public OperationStatus()
        {
            State = OperationState.Queued;
            // Each default instance gets a distinct random change id.
            ChangeId = Guid.NewGuid();
        }

        public OperationState State
        {
            get;
            private set;
        }

        public Guid ChangeId
        {
            get;
            private set;
        }
    }
}
