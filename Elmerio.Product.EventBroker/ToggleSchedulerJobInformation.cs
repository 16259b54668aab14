/*
 * Holds the single enabled flag of a toggle-scheduler job; unlike the operation-list toggle it has
 * no id to check.
 */
namespace Elmerio.Product.EventBroker
{
    public class ToggleSchedulerJobInformation : IToggleSchedulerJobInformation
    {
        private readonly bool _Enabled;

        public ToggleSchedulerJobInformation(bool enabled)
        {
            _Enabled = enabled;
        }


        #region IToggleSchedulerJobInformation Members

        public bool Enabled
        {
            get { return _Enabled; }
        }

        #endregion
    }
}
