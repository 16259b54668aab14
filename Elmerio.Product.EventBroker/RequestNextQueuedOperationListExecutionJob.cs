/*
 * Job whose Run publishes a new next-queued request message to every registered sink on each call.
 * The message carries no data, so the receiving sink asks its repository for whichever queued list
 * comes next.
 */
#region Using Directives

using System;
using ZenmeDor;

#endregion

namespace Elmerio.Product.EventBroker
{
    public class RequestNextQueuedOperationListExecutionJob : IRequestOperationListExecutionJob
    {
        private readonly INotificationMessageService _MessageService;

        public RequestNextQueuedOperationListExecutionJob( INotificationMessageService messageService)
        {
            if (messageService == null)
            {
                throw new ArgumentNullException("messageService");
            }
            
            _MessageService = messageService;
        }

        #region IRequestOperationListExecutionJob Members

        public void Run()
        {
            // A new message is created on each run, so no message instance is shared between runs.
            INotificationMessage message = new RequestNextQueuedOperationListExecutionNotificationMessage();

            _MessageService.NotifyRegisteredSinksOfMessage( message);
        }

        #endregion
    }
}
