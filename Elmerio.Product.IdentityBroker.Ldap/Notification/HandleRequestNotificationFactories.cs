using System;
using System.Collections.Generic;
using ZenmeDor;
using ZenmeDor.IO;
using Elmerio.IdentityBroker.LDAP.Engine.Notification;

namespace Elmerio.IdentityBroker.LDAP.Engine.Notification
{
    using Elmerio.Product.IdentityBroker;

    /// <summary>The stage of a handled request.</summary>
    public enum LDAPRequestEventStage
    {
        /// <summary>The request started.</summary>
        Started,
        /// <summary>The request completed.</summary>
        Completed,
        /// <summary>The request failed.</summary>
        Errored
    }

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
            return string.Format("{0} {1} by '{2}' from {3}{4}", Description, Stage, User, Address, Error == null ? string.Empty : ": " + Error.Message);
        }
    }

    /// <summary>Base of the notification factories of the request handlers.</summary>
    public abstract class HandleRequestNotificationFactoryBase : ILDAPEngineNotificationFactory
    {
        private readonly string _Description;
        private readonly string _User;
        private readonly string _Address;

        /// <summary>Creates the factory.</summary>
        protected HandleRequestNotificationFactoryBase(string description, string user, string address)
        {
            _Description = description;
            _User = user;
            _Address = address;
        }

        /// <inheritdoc />
        public IDictionary<IRequestHandlerReportKey, IRequestHandlerReport> HandlerReports { get; set; }

        /// <inheritdoc />
        public ZenmeDor.Notification.IStartedEvent GetStartedMessage(IElmerioBranding branding, Guid taskId)
        {
            return new LDAPRequestEvent(branding, taskId, LDAPRequestEventStage.Started, _Description, _User, _Address, TimeSpan.Zero, null, null);
        }

        /// <inheritdoc />
        public ZenmeDor.Notification.ICompletedEvent GetCompletedMessage(IElmerioBranding branding, Guid taskId, TimeSpan duration)
        {
            return new LDAPRequestEvent(branding, taskId, LDAPRequestEventStage.Completed, _Description, _User, _Address, duration, null, HandlerReports);
        }

        /// <inheritdoc />
        public ZenmeDor.Notification.IErroredEvent GetErroredMessage(IElmerioBranding branding, Guid taskId, Exception error, TimeSpan duration)
        {
            return new LDAPRequestEvent(branding, taskId, LDAPRequestEventStage.Errored, _Description, _User, _Address, duration, error, HandlerReports);
        }

        /// <summary>
        /// Every call returns a new ProcessId, so two calls never share a process detail.
        /// </summary>
        public ZenmeDor.Notification.IServiceProcessDetail GetServiceProcessDetail()
        {
            return new ZenmeDor.Notification.ServiceProcessDetail
            {
                Title = _Description,
                Description = _Description,
                ProcessId = Guid.NewGuid()
            };
        }
    }
}

namespace Elmerio.Product.IdentityBroker
{
    /// <summary>The notifications of a handled Abandon request.</summary>
    public class HandleAbandonRequestNotificationFactory : HandleRequestNotificationFactoryBase
    {
        /// <summary>Creates the instance.</summary>
        public HandleAbandonRequestNotificationFactory(int messageId, string user, string address)
            : base("Abandon " + messageId, user, address)
        {
        }
    }

    /// <summary>The notifications of a handled Add request.</summary>
    public class HandleAddRequestNotificationFactory : HandleRequestNotificationFactoryBase
    {
        /// <summary>Creates the instance.</summary>
        public HandleAddRequestNotificationFactory(DistinguishedName dn, string user, string address)
            : base("Add " + dn, user, address)
        {
        }
    }

    /// <summary>The notifications of a handled AddSetPassword request.</summary>
    public class HandleAddSetPasswordRequestNotificationFactory : HandleRequestNotificationFactoryBase
    {
        /// <summary>Creates the instance.</summary>
        public HandleAddSetPasswordRequestNotificationFactory(DistinguishedName dn, string user, string address)
            : base("Set password (add) " + dn, user, address)
        {
        }
    }

    /// <summary>The notifications of a handled Bind request.</summary>
    public class HandleBindRequestNotificationFactory : HandleRequestNotificationFactoryBase
    {
        /// <summary>Creates the instance.</summary>
        public HandleBindRequestNotificationFactory(string user, string address)
            : base("Bind", user, address)
        {
        }
    }

    /// <summary>The notifications of a handled BulkStart request.</summary>
    public class HandleBulkStartRequestNotificationFactory : HandleRequestNotificationFactoryBase
    {
        /// <summary>Creates the instance.</summary>
        public HandleBulkStartRequestNotificationFactory(string user, string address)
            : base("Bulk start", user, address)
        {
        }
    }

    /// <summary>The notifications of a handled BulkUpdate request.</summary>
    public class HandleBulkUpdateRequestNotificationFactory : HandleRequestNotificationFactoryBase
    {
        /// <summary>Creates the instance.</summary>
        public HandleBulkUpdateRequestNotificationFactory(string user, string address)
            : base("Bulk update", user, address)
        {
        }
    }

    /// <summary>The notifications of a handled BulkEnd request.</summary>
    public class HandleBulkEndRequestNotificationFactory : HandleRequestNotificationFactoryBase
    {
        /// <summary>Creates the instance.</summary>
        public HandleBulkEndRequestNotificationFactory(string user, string address)
            : base("Bulk end", user, address)
        {
        }
    }

    /// <summary>The notifications of a handled ChangeLog request.</summary>
    public class HandleChangeLogRequestNotificationFactory : HandleRequestNotificationFactoryBase
    {
        /// <summary>Creates the instance.</summary>
        public HandleChangeLogRequestNotificationFactory(string user, string address)
            : base("Change log search", user, address)
        {
        }
    }

    /// <summary>The notifications of a handled Compare request.</summary>
    public class HandleCompareRequestNotificationFactory : HandleRequestNotificationFactoryBase
    {
        /// <summary>Creates the instance.</summary>
        public HandleCompareRequestNotificationFactory(DistinguishedName dn, string user, string address)
            : base("Compare " + dn, user, address)
        {
        }
    }

    /// <summary>The notifications of a handled Delete request.</summary>
    public class HandleDeleteRequestNotificationFactory : HandleRequestNotificationFactoryBase
    {
        /// <summary>Creates the instance.</summary>
        public HandleDeleteRequestNotificationFactory(DistinguishedName dn, string user, string address)
            : base("Delete " + dn, user, address)
        {
        }
    }

    /// <summary>The notifications of a handled Extended request.</summary>
    public class HandleExtendedRequestNotificationFactory : HandleRequestNotificationFactoryBase
    {
        /// <summary>Creates the instance.</summary>
        public HandleExtendedRequestNotificationFactory(string user, string address)
            : base("Extended", user, address)
        {
        }
    }

    /// <summary>The notifications of a handled ModifyDN request.</summary>
    public class HandleModifyDNRequestNotificationFactory : HandleRequestNotificationFactoryBase
    {
        /// <summary>Creates the instance.</summary>
        public HandleModifyDNRequestNotificationFactory(DistinguishedName dn, string user, string address)
            : base("Modify DN " + dn, user, address)
        {
        }
    }

    /// <summary>The notifications of a handled Modify request.</summary>
    public class HandleModifyRequestNotificationFactory : HandleRequestNotificationFactoryBase
    {
        /// <summary>Creates the instance.</summary>
        public HandleModifyRequestNotificationFactory(DistinguishedName dn, string user, string address)
            : base("Modify " + dn, user, address)
        {
        }
    }

    /// <summary>The notifications of a handled ModifySetOrChangePassword request.</summary>
    public class HandleModifySetOrChangePasswordRequestNotificationFactory : HandleRequestNotificationFactoryBase
    {
        /// <summary>Creates the instance.</summary>
        public HandleModifySetOrChangePasswordRequestNotificationFactory(DistinguishedName dn, string user, string address)
            : base("Set or change password (modify) " + dn, user, address)
        {
        }
    }

    /// <summary>The notifications of a handled RootDSE request.</summary>
    public class HandleRootDSERequestNotificationFactory : HandleRequestNotificationFactoryBase
    {
        /// <summary>Creates the instance.</summary>
        public HandleRootDSERequestNotificationFactory(string user, string address)
            : base("Root DSE search", user, address)
        {
        }
    }

    /// <summary>The notifications of a handled Schema request.</summary>
    public class HandleSchemaRequestNotificationFactory : HandleRequestNotificationFactoryBase
    {
        /// <summary>Creates the instance.</summary>
        public HandleSchemaRequestNotificationFactory(string user, string address)
            : base("Schema search", user, address)
        {
        }
    }

    /// <summary>The notifications of a handled Search request.</summary>
    public class HandleSearchRequestNotificationFactory : HandleRequestNotificationFactoryBase
    {
        /// <summary>Creates the instance.</summary>
        public HandleSearchRequestNotificationFactory(DistinguishedName dn, string scope, string user, string address)
            : base(string.Format("Search {0} {1}", dn, scope), user, address)
        {
        }
    }

    /// <summary>The notifications of a handled Unbind request.</summary>
    public class HandleUnbindRequestNotificationFactory : HandleRequestNotificationFactoryBase
    {
        /// <summary>Creates the instance.</summary>
        public HandleUnbindRequestNotificationFactory(string user, string address)
            : base("Unbind", user, address)
        {
        }
    }

}
