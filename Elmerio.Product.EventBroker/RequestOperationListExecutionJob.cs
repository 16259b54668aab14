/*
 * Job that fixes a list id and a manual flag at construction and publishes a new execution request
 * with them on each Run. The receiving sink uses the flag to decide whether disabled, running,
 * queued or conflicting lists are logged.
 */
#region Using Directives

using System;
using ZenmeDor;

#endregion

namespace Elmerio.Product.EventBroker
{
    public class RequestOperationListExecutionJob : IRequestOperationListExecutionJob
    {
        private readonly INotificationMessageService _MessageService;

        private readonly bool _ManualRequest;

        private readonly Guid _OperationListId;

        /// <summary>
        /// Only the message service is checked; the list id, including Guid.Empty, is passed on
        /// unchanged.
        /// </summary>
        public RequestOperationListExecutionJob(INotificationMessageService messageService, Guid operationListId, bool manualRequest)
        {
            if (messageService == null)
            {
                throw new ArgumentNullException("messageService");
            }
            
            _MessageService = messageService;
            _ManualRequest = manualRequest;
            _OperationListId = operationListId;
        }

        #region IRequestOperationListExecutionJob Members

        public void Run()
        {
            INotificationMessage message = new RequestOperationListExecutionNotificationMessage(_OperationListId,
                                                                                               _ManualRequest);

            // Every call publishes the same id and flag.
            _MessageService.NotifyRegisteredSinksOfMessage( message);
        }

        #endregion
    }
}
