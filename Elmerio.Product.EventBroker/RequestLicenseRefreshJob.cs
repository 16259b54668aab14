using System;
using ZenmeDor;

namespace Elmerio.Product.EventBroker
{
    /// <summary>
    /// The Licensing Engine request license refresh job creates a schedule for updating the license. 
    /// </summary>
    public class RequestLicenseRefreshJob : IJob
    {
        private readonly INotificationMessageService _MessageService;

        public RequestLicenseRefreshJob(INotificationMessageService messageService)
        {
            if (messageService == null)
            {
                throw new ArgumentNullException("messageService");
            }

            _MessageService = messageService;
        }

        public void Run()
        {
            // The job only posts a message. The refresh itself happens in whichever sink handles
            // IRefreshLicenseNotification.
            _MessageService.NotifyRegisteredSinksOfMessage<IRefreshLicenseNotification>(new RefreshLicenseNotification());
        }
    }
}
