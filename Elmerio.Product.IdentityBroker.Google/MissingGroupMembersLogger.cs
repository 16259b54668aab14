/*
 * Reports group member ids that have no matching repository entity. LogMissingItems takes the set
 * difference of the member ids and the matched ids. Only when something remains does it format one
 * message from the resource template, using the display name, object type, group id and joined
 * ids. It then sends that message through the notification service at the level chosen in the
 * constructor.
 */
using System;
using System.Collections.Generic;
using ZenmeDor;
using ZenmeDor.Notification;
using ZenmeDor.Logging;
using System.Linq;

namespace Elmerio.Product.IdentityBroker
{
    public class MissingGroupMembersLogger
    {
        #region Fields

        private readonly INotificationMessageService _MessageService;
        private readonly string _DisplayName;
        private readonly string _ObjectType;
        private readonly string _Module;
        private readonly LoggingLevel _LoggingLevel;

        #endregion

        #region Constructors

        public MissingGroupMembersLogger(INotificationMessageService messageService, string displayName, string objectType, string module, LoggingLevel loggingLevel = LoggingLevel.Warning)
        {
            if (messageService == null)
                throw new ArgumentNullException("messageService");
            if (displayName == null)
                throw new ArgumentNullException("displayName");
            if (objectType == null)
                throw new ArgumentNullException("objectType");
            if (module == null)
                throw new ArgumentNullException("module");

            _MessageService = messageService;
            _DisplayName = displayName;
            _ObjectType = objectType;
            _Module = module;
            _LoggingLevel = loggingLevel;
        }

        #endregion

        #region Methods

        public void LogMissingItems(string groupId, IEnumerable<string> ids, IEnumerable<string> matchingRepositoryEntityIds)
        {
            // The HashSet drops duplicate ids and ExceptWith removes matched ones. For ids a, b,
            // b, c and matches b, the message lists a and c once each, in set enumeration order.
            var missingIds = new HashSet<string>(ids);
            missingIds.ExceptWith(matchingRepositoryEntityIds);
            if (missingIds.Any())
            {
                var logMessage = string.Format(GoogleCommunicatorResources.MissingGroupMembersTemplate, _DisplayName, _ObjectType, groupId, string.Join(GoogleCommunicatorResources.MissingGroupMembersSeperator, missingIds));
                _MessageService.LogWarning(logMessage, _Module, _LoggingLevel);
            }
        }
        #endregion
    }
}
