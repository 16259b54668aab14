/*
 * Each Run broadcasts a new LDAPCleanup message to the sinks registered with the notification
 * service; the job does no cleanup work of its own. HandleException rethrows whatever it is given,
 * so failures go back to the caller.
 */
namespace Elmerio.Product.IdentityBroker
{
    using System;

    using ZenmeDor;

    public class LDAPCleanupJob : IJob
    {
        private readonly INotificationMessageService _MessageService;

        #region Constructors and Destructors

        public LDAPCleanupJob(INotificationMessageService messageService)
        {
            _MessageService = messageService;
        }

        #endregion Constructors and Destructors

        #region Public Methods and Operators

        public void Run()
        {
            _MessageService.NotifyRegisteredSinksOfMessage(
                new LDAPCleanup());
        }

        #endregion Public Methods and Operators

        public void HandleException(
            Exception exception)
        {
            throw exception;
        }


    }
}
