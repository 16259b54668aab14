/*
 * Builds the started, completed and errored events for one handled request, each carrying the
 * description, user and client address fixed at construction. Subclasses supply only the
 * description text. HandlerReports is set from outside after construction and is attached to the
 * completed and errored events but never to the started one. Each Get call builds a new
 * LDAPRequestEvent, so callers may ask for several stages from the same factory.
 */
using System;
using System.Collections.Generic;

namespace Elmerio.IdentityBroker.LDAP.Engine.Notification
{
    using Elmerio.Product.IdentityBroker;

    /// <summary>Base of the notification factories of the request handlers.</summary>
    public abstract class HandleRequestNotificationFactoryBase : ILDAPEngineNotificationFactory
    {
        /// <summary>
        /// The subclass's text, such as "Search &lt;dn&gt; &lt;scope&gt;". It is used as the event
        /// description and as both the title and description of the process detail.
        /// </summary>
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
            // A start has no elapsed time, no failure and no handler reports yet, so these are
            // passed as zero and null.
            return new LDAPRequestEvent(branding, taskId, LDAPRequestEventStage.Started, _Description, _User, _Address, TimeSpan.Zero, null, null);
        }

        /// <inheritdoc />
        public ZenmeDor.Notification.ICompletedEvent GetCompletedMessage(IElmerioBranding branding, Guid taskId, TimeSpan duration)
        {
            // HandlerReports is read when this is called, so reports only appear if the property
            // was set before completion is reported.
            return new LDAPRequestEvent(branding, taskId, LDAPRequestEventStage.Completed, _Description, _User, _Address, duration, null, HandlerReports);
        }

        /// <inheritdoc />
        public ZenmeDor.Notification.IErroredEvent GetErroredMessage(IElmerioBranding branding, Guid taskId, Exception error, TimeSpan duration)
        {
            // Passing the exception makes the event's log severity Error and appends its message
            // to the event text.
            return new LDAPRequestEvent(branding, taskId, LDAPRequestEventStage.Errored, _Description, _User, _Address, duration, error, HandlerReports);
        }

        /// <summary>
        /// Every call returns a new ProcessId, so two calls never share a process detail.
        /// </summary>
        public ZenmeDor.Notification.IServiceProcessDetail GetServiceProcessDetail()
        {
            // Title and Description share one text, so the detail names the request the same way
            // the events do.
            return new ZenmeDor.Notification.ServiceProcessDetail
            {
                Title = _Description,
                Description = _Description,
                ProcessId = Guid.NewGuid()
            };
        }
    }
}
