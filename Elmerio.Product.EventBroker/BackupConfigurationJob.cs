/*
 * Scheduled job whose each run broadcasts a backup notification. Subscribed configuration engines
 * answer it by calling BackupConfiguration.
 */
namespace Elmerio.Product.EventBroker
{
    using System;
    using ZenmeDor;

    public class BackupConfigurationJob : IJob
    {
        private readonly INotificationMessageService _MessageService;

        public BackupConfigurationJob(INotificationMessageService messageService)
        {
            if (ReferenceEquals(messageService, null))
                throw new ArgumentNullException("messageService");

            _MessageService = messageService;
        }

        public void Run()
        {
            _MessageService.NotifyRegisteredSinksOfMessage(new BackupConfigurationNotificationMessage());
        }
    }
}
