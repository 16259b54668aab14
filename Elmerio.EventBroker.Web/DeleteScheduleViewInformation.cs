/*
 * Carries a timing and its id, together with an operation list id, for the schedule deletion view.
 */
using System;
using ZenmeDor.Extension;

namespace Elmerio.EventBroker.Web
{
    public class DeleteScheduleViewInformation
    {
        #region Properties

        public Guid TimingId
        {
            get;
            set;
        }

        public ITiming TimingToDelete
        {
            get;
            set;
        }

        public Guid OperationListId
        {
            get;
            set;
        }

        #endregion Properties
    }
}
