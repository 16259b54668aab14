/*
 * Creates the started, completed and errored events for one user update task. Each event receives
 * the same entity array, schema and optional count the factory was built with, so all three
 * describe the same batch.
 */
namespace Elmerio.Product.IdentityBroker
{
    using System;
    using ZenmeDor;
    using ZenmeDor.Notification;
    using Elmerio.Product.IdentityBroker.Notifiers;

    public class UserUpdateNotificationFactory : ITaskNotificationFactory
    {
        /// <summary>
        /// The array reference is shared with every event made, not copied.
        /// </summary>
        private readonly IConnectorEntity[] _Entities;
        private readonly IEntitySchema _Schema;
        /// <summary>
        /// Null when not given, which makes the started and errored events use their async
        /// templates.
        /// </summary>
        private readonly int? _Count;
  
        public UserUpdateNotificationFactory(
            IConnectorEntity[] entities, 
            IEntitySchema schema, 
            int? count = null)
        {
            if (entities == null) throw new ArgumentNullException("entities");
            if (schema == null) throw new ArgumentNullException("schema");
    
            _Entities = entities;
            _Schema = schema;
            _Count = count;
        }

        public IStartedEvent GetStartedMessage(IElmerioBranding branding, Guid taskId)
        {
            return new UserUpdateStartedEvent(branding, taskId, _Entities, _Schema, _Count);
        }

        public ICompletedEvent GetCompletedMessage(IElmerioBranding branding, Guid taskId, TimeSpan duration)
        {
            return new UserUpdateCompletedEvent(branding, taskId, duration, _Entities, _Schema, _Count);
        }

        public IErroredEvent GetErroredMessage(IElmerioBranding branding, Guid taskId, Exception error, TimeSpan duration)
        {
            return new UserUpdateErroredEvent(branding, taskId, error, duration, _Entities, _Schema, _Count);
        }

        public IServiceProcessDetail GetServiceProcessDetail()
        {
            // A new Guid is generated on each call rather than kept in the factory, so repeated
            // calls do not share a process id.
            return new ServiceProcessDetail
            {
                Title = GoogleCommunicatorNotificationResources.UserUpdateTitle,
                Description = GoogleCommunicatorNotificationResources.UserUpdateDescription,
                ProcessId = Guid.NewGuid()
            };
        }
    }
}
