/*
 * One event type stands for all three stages of a handled request, implementing the started,
 * completed and errored contracts at once, with Stage telling them apart. The log entry takes its
 * text from ToString, its source from a fixed name, and its severity from Error alone. Reports is
 * excluded from serialization, so a serialized and restored event has no handler reports. The
 * constructor stores every argument as given, without checks.
 */
using System;
using System.Collections.Generic;
using ZenmeDor;

namespace Elmerio.IdentityBroker.LDAP.Engine.Notification
{
    using Elmerio.Product.IdentityBroker;

    /// <summary>A notification about a request the gateway handled: its start, completion or failure.</summary>
    [Serializable]
    public class LDAPRequestEvent : ZenmeDor.Notification.TaskEvent, ZenmeDor.Notification.IStartedEvent, ZenmeDor.Notification.ICompletedEvent, ZenmeDor.Notification.IErroredEvent
    {
        /// <summary>Creates the event.</summary>
        public LDAPRequestEvent(IElmerioBranding branding, Guid taskId, LDAPRequestEventStage stage, string description, string user, string address, TimeSpan duration, Exception error, IDictionary<IRequestHandlerReportKey, IRequestHandlerReport> reports)
            : base(branding, taskId)
        {
            Stage = stage;
            Description = description;
            User = user;
            Address = address;
            Duration = duration;
            Error = error;
            Reports = reports;
        }

        /// <summary>The stage.</summary>
        public LDAPRequestEventStage Stage { get; private set; }
        /// <summary>What was asked.</summary>
        public string Description { get; private set; }
        /// <summary>The user.</summary>
        public string User { get; private set; }
        /// <summary>The client address.</summary>
        public string Address { get; private set; }
        /// <summary>How long the request took.</summary>
        public TimeSpan Duration { get; private set; }
        /// <summary>The failure, or null.</summary>
        public Exception Error { get; private set; }
        /// <summary>The handler's reports, or null.</summary>
        [field: NonSerialized]
        public IDictionary<IRequestHandlerReportKey, IRequestHandlerReport> Reports { get; private set; }

        /// <inheritdoc />
        protected override SeverityType GetLogEntrySeverity()
        {
            // Severity depends only on whether Error is set, not on Stage, so any event carrying
            // an exception logs as Error.
            return Error == null ? SeverityType.Information : SeverityType.Error;
        }

        /// <inheritdoc />
        protected override string GetLogEntryMessage()
        {
            return ToString();
        }

        /// <inheritdoc />
        protected override string GetLogEntrySource()
        {
            return "LDAP Engine";
        }

        /// <inheritdoc />
        public override string ToString()
        {
            // For description "Search dc=example base", stage Errored, user "u1", address "host1"
            // and error message "Timeout", this gives "Search dc=example base Errored by 'u1' from
            // host1: Timeout"; without an error the colon part is dropped.
            return string.Format("{0} {1} by '{2}' from {3}{4}", Description, Stage, User, Address, Error == null ? string.Empty : ": " + Error.Message);
        }
    }
}
