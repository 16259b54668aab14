/*
 * Holds an operation list id and an enabled flag for a toggle job, both fixed in the constructor.
 */
using System;

namespace Elmerio.Product.EventBroker
{
    public class ToggleOperationListEnabledJobInformation : IToggleOperationListEnabledJobInformation
    {
        private readonly Guid _Id;
        private readonly bool _Enabled;

        public ToggleOperationListEnabledJobInformation(Guid id, bool enabled)
        {
            // Guid.Empty is rejected, so every instance carries a non-empty id.
            if (id == Guid.Empty)
                throw new ArgumentOutOfRangeException("id");

            _Id = id;
            _Enabled = enabled;
        }

        public Guid Id
        {
            get { return _Id; }
        }

        public bool Enabled
        {
            get { return _Enabled; }
        }
    }
}
