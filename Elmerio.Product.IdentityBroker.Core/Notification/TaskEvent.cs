using System;
using Elmerio.Product.IdentityBroker;

namespace ZenmeDor.Notification
{
    /// <summary>
    /// Base of the events of a branded task: the task event of <see cref="Elmerio.Notification.TaskEvent"/>
    /// that also carries the product's branding, with information severity and standard level unless overridden.
    /// </summary>
    [Serializable]
    public abstract class TaskEvent : Elmerio.Notification.TaskEvent
    {
        /// <summary>Creates the event.</summary>
        protected TaskEvent(IElmerioBranding branding, Guid taskId)
            : base(taskId)
        {
            Branding = branding;
        }

        /// <summary>The branding of the product the task runs in.</summary>
        public IElmerioBranding Branding { get; private set; }

        /// <inheritdoc />
        protected override SeverityType GetLogEntrySeverity()
        {
            return SeverityType.Information;
        }

        /// <inheritdoc />
        protected override string GetLogEntryModule()
        {
            return Branding == null ? string.Empty : Branding.CompanyAndProductName;
        }

        /// <inheritdoc />
        protected override LoggingLevel GetLogEntryLevel()
        {
            return LoggingLevel.Standard;
        }
    }
}
