/*
 * Reports, as a single warning, the distinguished names in a calendar's ACL that match neither the
 * user repository nor the group repository. Nothing is logged when every name is matched.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ZenmeDor;
using ZenmeDor.IO;
using ZenmeDor.Logging;
using ZenmeDor.Notification;

namespace Elmerio.Product.IdentityBroker
{
    public class MissingAclDnsLogger
    {
        public MissingAclDnsLogger(INotificationMessageService messageService, string displayName, LoggingLevel loggingLevel = LoggingLevel.Warning)
        {
            if (messageService == null) throw new ArgumentNullException("messageService");
            if (displayName == null) throw new ArgumentNullException("displayName");

            _MessageService = messageService;
            _DisplayName = displayName;
            _LoggingLevel = loggingLevel;
        }

        private readonly INotificationMessageService _MessageService;
        private readonly string _DisplayName;
        private readonly LoggingLevel _LoggingLevel;

        public void LogMissingItems(string calendarId, IEnumerable<DistinguishedName> allDns, IEnumerable<DistinguishedName> matchingUserRepositoryDns, IEnumerable<DistinguishedName> matchingGroupRepositoryDns)
        {
            // Set difference: with allDns {A,B,C}, users {A} and groups {C}, only B is left.
            // Duplicates collapse under DistinguishedName's own equality. A null sequence throws
            // ArgumentNullException.
            var missingDns = new HashSet<DistinguishedName>(allDns);
            missingDns.ExceptWith(matchingUserRepositoryDns);
            missingDns.ExceptWith(matchingGroupRepositoryDns);

            if (missingDns.Any())
            {
                // Names are joined in HashSet enumeration order, which is not sorted, so the order
                // in the message can vary.
                var notification = String.Format(GoogleCommunicatorResources.MissingAclDnsTemplate, _DisplayName, calendarId, String.Join(GoogleCommunicatorResources.MissingAclDnsSeperator, missingDns));
                _MessageService.LogWarning(notification, GoogleCommunicatorResources.GoogleAgentModuleName, _LoggingLevel);
            }
        }
    }
}
