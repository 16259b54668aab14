/*
 * Builds the notification events for five Google agent tasks: calendar delete, calendar update,
 * domain contact add, domain contact delete and domain contact update. Each task has a factory
 * that holds the task's input, either an array of id strings or an array of entities with their
 * schema, plus an optional count for calendar updates. The factory passes those same references to
 * the started, completed and errored events it creates, so all three describe the same batch. Each
 * event overrides message and source hooks and fills resource templates with that input, a count
 * or an identifier string built by AffectedString, and the duration where one exists. Errored
 * events run their task-specific text through a shared error template that also carries the task
 * id and the exception, and they log at Error level.
 */
using System;
using Framework = ZenmeDor;
using System.Xml.Serialization;

using ZenmeDor;
using ZenmeDor.Notification;

using Elmerio.Product.IdentityBroker.Notifiers;
using ZenmeDor.Logging;
using ZenmeDor.Collections;

namespace Elmerio.Product.IdentityBroker
{
    #region CalendarDeleteCompletedEvent

    /// <summary>
    /// Completion event for a calendar delete task; its message lists the deleted ids and the
    /// duration inherited from GoogleAgentTaskCompletedEventBase.
    /// </summary>
    [Serializable]
    public class CalendarDeleteCompletedEvent
        : GoogleAgentTaskCompletedEventBase
    {
        #region Fields

        /// <summary>
        /// Stores the caller's array itself, not a copy, so later changes to the array show up in
        /// the logged text.
        /// </summary>
        private readonly string[] _Ids;

        #endregion

        #region Constructors

        /// <summary>
        /// Rejects a null ids with ArgumentNullException before storing it; an empty array is
        /// accepted and simply yields no identifiers.
        /// </summary>
        public CalendarDeleteCompletedEvent(IElmerioBranding branding, Guid taskId, TimeSpan duration, string[] ids)
            : base(branding, taskId, duration)
        {
            if (ids == null) throw new ArgumentNullException("ids");

            _Ids = ids;
        }

        #endregion

        #region Methods

        /// <summary>
        /// The ids are already strings, so AffectedString gets the identity selector; the template
        /// receives the id text as {0} and Duration as {1}.
        /// </summary>
        protected override string GetLogEntryMessage()
        {
            string ids = AffectedString(_Ids, e => e);
            return string.Format(GoogleCommunicatorNotificationResources.CalendarDeleteCompletedEventTemplate, ids, Duration);
        }

        /// <summary>
        /// Supplies the log entry's source label from the resource table rather than the message
        /// template.
        /// </summary>
        protected override string GetLogEntrySource()
        {
            return GoogleCommunicatorNotificationResources.CalendarDeleteCompletedTitle;
        }

        #endregion
    }

    #endregion

    #region CalendarDeleteErroredEvent

    /// <summary>
    /// Error event for a calendar delete task; the base class wraps this text with the task id and
    /// the full exception.
    /// </summary>
    [Serializable]
    public class CalendarDeleteErroredEvent
        : GoogleAgentTaskErroredEventBase
    {
        #region Fields

        private readonly string[] _Ids;

        #endregion

        #region Constructors

        /// <summary>
        /// Only ids is null-checked here; branding, taskId, error and duration go unchanged to
        /// GoogleAgentTaskErroredEventBase.
        /// </summary>
        public CalendarDeleteErroredEvent(IElmerioBranding branding, Guid taskId, Exception error, TimeSpan duration, string[] ids)
            : base(branding, taskId, error, duration)
        {
            if (ids == null) throw new ArgumentNullException("ids");

            _Ids = ids;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Fills {0} ids, {1} Error.Message and {2} Duration; the string returned becomes argument
        /// {1} of the base class's ErrorTemplate.
        /// </summary>
        protected override string GetErrorLogEntryMessage()
        {
            string ids = AffectedString(_Ids, e => e);
            return string.Format(GoogleCommunicatorNotificationResources.CalendarDeleteErroredEventTemplate, ids, Error.Message, Duration);
        }

        /// <summary>
        /// Uses the errored title, so failures are logged under a different source than completions
        /// of the same task.
        /// </summary>
        protected override string GetLogEntrySource()
        {
            return GoogleCommunicatorNotificationResources.CalendarDeleteErroredTitle;
        }

        #endregion
    }

    #endregion

    // CalendarDeleteNotificationFactory
    public class CalendarDeleteNotificationFactory
        : ITaskNotificationFactory
    {
        #region Fields

        /// <summary>
        /// Shared by all three events this factory creates, so started, completed and errored
        /// messages refer to the same id array.
        /// </summary>
        private readonly string[] _Ids;

        #endregion

        #region Constructors

        /// <summary>
        /// Validating once here, and again in each event constructor, means no event can be built
        /// around a null array.
        /// </summary>
        public CalendarDeleteNotificationFactory(string[] ids)
        {
            if (ids == null) throw new ArgumentNullException("ids");

            _Ids = ids;
        }

        #endregion

        #region Methods

        #region ITaskNotificationFactory Members

        /// <summary>
        /// Branding and taskId come from the caller per call, while the ids come from the factory;
        /// each call returns a new event object.
        /// </summary>
        public IStartedEvent GetStartedMessage(IElmerioBranding branding, Guid taskId)
        {
            return new CalendarDeleteStartedEvent(branding, taskId, _Ids);
        }

        /// <summary>
        /// Duration is supplied by the caller at completion time and only appears in the completed
        /// message, not in the started one.
        /// </summary>
        public ICompletedEvent GetCompletedMessage(IElmerioBranding branding, Guid taskId, TimeSpan duration)
        {
            return new CalendarDeleteCompletedEvent(branding, taskId, duration, _Ids);
        }

        public IErroredEvent GetErroredMessage(IElmerioBranding branding, Guid taskId, Exception error, TimeSpan duration)
        {
            return new CalendarDeleteErroredEvent(branding, taskId, error, duration, _Ids);
        }

        /// <summary>
        /// Title and description are fixed resources, but ProcessId is a new Guid on every call, so
        /// two calls on one factory return details with different ids.
        /// </summary>
        public Framework.Notification.IServiceProcessDetail GetServiceProcessDetail()
        {
            return new Framework.Notification.ServiceProcessDetail
            {
                Title = GoogleCommunicatorNotificationResources.CalendarDeleteTitle,
                Description = GoogleCommunicatorNotificationResources.CalendarDeleteDescription,
                ProcessId = Guid.NewGuid(),
            };
        }

        #endregion

        #endregion
    }

    #region CalendarDeleteStartedEvent

    /// <summary>
    /// Start event for a calendar delete task; it has no duration, so it derives straight from
    /// GoogleAgentTaskEventBase and adds IStartedEvent.
    /// </summary>
    [Serializable]
    public class CalendarDeleteStartedEvent
        : GoogleAgentTaskEventBase, IStartedEvent
    {
        #region Fields

        private readonly string[] _Ids;

        #endregion

        #region Constructors

        public CalendarDeleteStartedEvent(IElmerioBranding branding, Guid taskId, string[] ids)
            : base(branding, taskId)
        {
            if (ids == null) throw new ArgumentNullException("ids");

            _Ids = ids;
        }

        #endregion

        #region Methods

        protected override string GetLogEntryMessage()
        {
            // Logs only the number of ids, not the ids themselves; for example, three ids put 3 in
            // {0}.
            return string.Format(GoogleCommunicatorNotificationResources.CalendarDeleteStartedEventTemplate, _Ids.Length);
        }

        protected override string GetLogEntrySource()
        {
            return GoogleCommunicatorNotificationResources.CalendarDeleteStartedTitle;
        }

        #endregion
    }

    #endregion

    #region CalendarUpdateCompletedEvent

    /// <summary>
    /// Completion event for a calendar update; the message style depends on whether a matching
    /// count was supplied.
    /// </summary>
    [Serializable]
    public class CalendarUpdateCompletedEvent
        : GoogleAgentTaskCompletedEventBase
    {
        #region Fields

        private readonly IConnectorEntity[] _Entities;
        private readonly IEntitySchema _Schema;
        /// <summary>
        /// Null selects the async style; when set, only its presence matters, since the number
        /// itself is never formatted into the message.
        /// </summary>
        private readonly int? _MatchingEntities;

        #endregion

        #region Constructors

        /// <summary>
        /// Entities and schema are required; matchingEntities may be null and is stored as is.
        /// </summary>
        public CalendarUpdateCompletedEvent(IElmerioBranding branding, Guid taskId, TimeSpan duration, IConnectorEntity[] entities, IEntitySchema schema, int? matchingEntities)
            : base(branding, taskId, duration)
        {
            if (entities == null) throw new ArgumentNullException("entities");
            if (schema == null) throw new ArgumentNullException("schema");

            _Entities = entities;
            _Schema = schema;
            _MatchingEntities = matchingEntities;
        }

        #endregion

        #region Methods

        /// <summary>
        /// With a count of 5 the regular template is used, and with null the async one; both get
        /// the same arguments, {0} identifiers and {1} Duration.
        /// </summary>
        protected override string GetLogEntryMessage()
        {
            // Decide on logging style

            string template = _MatchingEntities == null
                                ? GoogleCommunicatorNotificationResources.CalendarUpdateCompletedAsyncEventTemplate
                                : GoogleCommunicatorNotificationResources.CalendarUpdateCompletedEventTemplate;

            // Each entity is identified by its multi-key value under the schema's key, turned into
            // text with ToString before AffectedString combines them.
            string ids = AffectedString(_Entities, e => e.GetMultiKeyValue(_Schema.SchemaKey).ToString());
            return string.Format(template, ids, Duration);
        }

        protected override string GetLogEntrySource()
        {
            return GoogleCommunicatorNotificationResources.CalendarUpdateCompletedTitle;
        }

        #endregion
    }

    #endregion

    #region CalendarUpdateErroredEvent

    /// <summary>
    /// Error event for a calendar update; like the completed event, it switches message style on
    /// whether a count was given.
    /// </summary>
    [Serializable]
    public class CalendarUpdateErroredEvent
        : GoogleAgentTaskErroredEventBase
    {
        #region Fields

        private readonly IConnectorEntity[] _Entities;
        private readonly IEntitySchema _Schema;
        /// <summary>
        /// Passed through from the factory; non-null selects the counted template, null the async
        /// one.
        /// </summary>
        private readonly int? _Count;

        #endregion

        #region Constructors

        public CalendarUpdateErroredEvent(IElmerioBranding branding, Guid taskId, Exception error, TimeSpan duration, IConnectorEntity[] entities, IEntitySchema schema, int? count)
            : base(branding, taskId, error, duration)
        {
            if (entities == null) throw new ArgumentNullException("entities");
            if (schema == null) throw new ArgumentNullException("schema");

            _Entities = entities;
            _Schema = schema;
            _Count = count;
        }

        #endregion

        #region Methods

        /// <summary>
        /// With a count, for example 4 entities and a count of 10, it formats {0}=4,
        /// {1}=Error.Message, {2}=10, {3}=Duration and lists no ids; otherwise it falls through to
        /// the async form below.
        /// </summary>
        protected override string GetErrorLogEntryMessage()
        {
            // Decide on logging style

            if (_Count != null)
                return string.Format(GoogleCommunicatorNotificationResources.CalendarUpdateErroredEventTemplate,
                                     _Entities.Length,
                                     Error.Message,
                                     _Count,
                                     Duration);
            
            // The async form names the entities by their key values instead of counting them, and
            // takes three arguments rather than four.
            string ids = AffectedString(_Entities, e => e.GetMultiKeyValue(_Schema.SchemaKey).ToString());
            return string.Format(GoogleCommunicatorNotificationResources.CalendarUpdateErroredAsyncEventTemplate,
                                 ids,
                                 Error.Message,
                                 Duration);
        }

        protected override string GetLogEntrySource()
        {
            return GoogleCommunicatorNotificationResources.CalendarUpdateErroredTitle;
        }

        #endregion
    }

    #endregion

    // CalendarUpdateNotificationFactory
    public class CalendarUpdateNotificationFactory
        : ITaskNotificationFactory
    {
        #region Fields

        /// <summary>
        /// The same three values reach all three calendar update events, so they always agree on
        /// counted or async style.
        /// </summary>
        private readonly IConnectorEntity[] _Entities;
        private readonly IEntitySchema _Schema;
        private readonly int? _Count;

        #endregion

        #region Constructors

        /// <summary>
        /// Count defaults to null, so a caller that omits it gets the async message style in every
        /// event.
        /// </summary>
        public CalendarUpdateNotificationFactory(IConnectorEntity[] entities, IEntitySchema schema, int? count = null)
        {
            if (entities == null) throw new ArgumentNullException("entities");
            if (schema == null) throw new ArgumentNullException("schema");

            _Entities = entities;
            _Schema = schema;
            _Count = count;
        }

        #endregion

        #region Methods

        #region ITaskNotificationFactory Members

        /// <summary>
        /// Forwards the optional count so the start message can include it when present.
        /// </summary>
        public IStartedEvent GetStartedMessage(IElmerioBranding branding, Guid taskId)
        {
            return new CalendarUpdateStartedEvent(branding, taskId, _Entities, _Schema, _Count);
        }

        public ICompletedEvent GetCompletedMessage(IElmerioBranding branding, Guid taskId, TimeSpan duration)
        {
            return new CalendarUpdateCompletedEvent(branding, taskId, duration, _Entities, _Schema, _Count);
        }

        public IErroredEvent GetErroredMessage(IElmerioBranding branding, Guid taskId, Exception error, TimeSpan duration)
        {
            return new CalendarUpdateErroredEvent(branding, taskId, error, duration, _Entities, _Schema, _Count);
        }

        public Framework.Notification.IServiceProcessDetail GetServiceProcessDetail()
        {
            return new Framework.Notification.ServiceProcessDetail
            {
                Title = GoogleCommunicatorNotificationResources.CalendarUpdateTitle,
                Description = GoogleCommunicatorNotificationResources.CalendarUpdateDescription,
                ProcessId = Guid.NewGuid(),
            };
        }

        #endregion

        #endregion
    }

    #region CalendarUpdateStartedEvent

    /// <summary>
    /// Start event for a calendar update; it logs how many entities are involved and, when known,
    /// the count.
    /// </summary>
    [Serializable]
    public class CalendarUpdateStartedEvent
        : GoogleAgentTaskEventBase, IStartedEvent
    {
        #region Fields

        private readonly IConnectorEntity[] _Entities;
        private readonly IEntitySchema _Schema;
        /// <summary>
        /// Null means no second argument is passed to the start template.
        /// </summary>
        private readonly int? _Count;

        #endregion

        #region Constructors

        public CalendarUpdateStartedEvent(IElmerioBranding branding, Guid taskId, IConnectorEntity[] entities, IEntitySchema schema, int? count)
            : base(branding, taskId)
        {
            if (entities == null) throw new ArgumentNullException("entities");
            if (schema == null) throw new ArgumentNullException("schema");

            _Entities = entities;
            _Schema = schema;
            _Count = count;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Both branches use the same template; with a count, for example 3 entities and 8, {0}=3
        /// and {1}=8, and without one only {0} is supplied, so the template must then reference {0}
        /// alone or string.Format throws FormatException.
        /// </summary>
        protected override string GetLogEntryMessage()
        {
            // Decide on the appropriate logging message

            return _Count != null
                       ? string.Format(GoogleCommunicatorNotificationResources.CalendarUpdateStartedEventTemplate, _Entities.Length, _Count)
                       : string.Format(GoogleCommunicatorNotificationResources.CalendarUpdateStartedEventTemplate, _Entities.Length);
        }

        protected override string GetLogEntrySource()
        {
            return GoogleCommunicatorNotificationResources.CalendarUpdateStartedTitle;
        }

        #endregion
    }

    #endregion

    #region DomainContactAddCompletedEvent

    /// <summary>
    /// Completion event for adding domain contacts; the message names the added entities by key
    /// value.
    /// </summary>
    [Serializable]
    public class DomainContactAddCompletedEvent
        : GoogleAgentTaskCompletedEventBase
    {
        #region Fields

        private readonly IConnectorEntity[] _Entities;
        private readonly IEntitySchema _Schema;

        #endregion

        #region Constructors

        /// <summary>
        /// Both arrays are required; the schema is kept because identifiers are computed from it
        /// only when the message is built.
        /// </summary>
        public DomainContactAddCompletedEvent(IElmerioBranding branding, Guid taskId, TimeSpan duration, IConnectorEntity[] entities, IEntitySchema schema)
            : base(branding, taskId, duration)
        {
            if (entities == null) throw new ArgumentNullException("entities");
            if (schema == null) throw new ArgumentNullException("schema");

            _Entities = entities;
            _Schema = schema;
        }

        #endregion

        #region Methods

        protected override string GetLogEntryMessage()
        {
            // Key values are read when the message is produced, not at construction, so the text
            // reflects the entities' state at that moment.
            string ids = AffectedString(_Entities, e => e.GetMultiKeyValue(_Schema.SchemaKey).ToString());
            return string.Format(GoogleCommunicatorNotificationResources.DomainContactAddCompletedEventTemplate, ids, Duration);
        }

        protected override string GetLogEntrySource()
        {
            return GoogleCommunicatorNotificationResources.DomainContactAddCompletedTitle;
        }

        #endregion
    }

    #endregion

    #region DomainContactAddErroredEvent

    /// <summary>
    /// Error event for adding domain contacts; its text is wrapped by the base ErrorTemplate.
    /// </summary>
    [Serializable]
    public class DomainContactAddErroredEvent
        : GoogleAgentTaskErroredEventBase
    {
        #region Fields

        private readonly IConnectorEntity[] _Entities;
        private readonly IEntitySchema _Schema;

        #endregion

        #region Constructors

        public DomainContactAddErroredEvent(IElmerioBranding branding, Guid taskId, Exception error, TimeSpan duration, IConnectorEntity[] entities, IEntitySchema schema)
            : base(branding, taskId, error, duration)
        {
            if (entities == null) throw new ArgumentNullException("entities");
            if (schema == null) throw new ArgumentNullException("schema");

            _Entities = entities;
            _Schema = schema;
        }

        #endregion

        #region Methods

        protected override string GetErrorLogEntryMessage()
        {
            // Fills {0} entity key values, {1} Error.Message and {2} Duration.
            string ids = AffectedString(_Entities, e => e.GetMultiKeyValue(_Schema.SchemaKey).ToString());
            return string.Format(GoogleCommunicatorNotificationResources.DomainContactAddErroredEventTemplate, ids, Error.Message, Duration);
        }

        protected override string GetLogEntrySource()
        {
            return GoogleCommunicatorNotificationResources.DomainContactAddErroredTitle;
        }

        #endregion
    }

    #endregion

    // DomainContactAddNotificationFactory 
    public class DomainContactAddNotificationFactory
        : ITaskNotificationFactory
    {
        #region Fields

        /// <summary>
        /// Held by reference and passed unchanged to each event the factory creates.
        /// </summary>
        private readonly IConnectorEntity[] _Entities;
        private readonly IEntitySchema _Schema;

        #endregion

        #region Constructors

        /// <summary>
        /// Null arguments fail here, before any event is requested.
        /// </summary>
        public DomainContactAddNotificationFactory(IConnectorEntity[] entities, IEntitySchema schema)
        {
            if (entities == null) throw new ArgumentNullException("entities");
            if (schema == null) throw new ArgumentNullException("schema");

            _Entities = entities;
            _Schema = schema;
        }

        #endregion

        #region Methods

        #region ITaskNotificationFactory Members

        public IStartedEvent GetStartedMessage(IElmerioBranding branding, Guid taskId)
        {
            return new DomainContactAddStartedEvent(branding, taskId, _Entities, _Schema);
        }

        public ICompletedEvent GetCompletedMessage(IElmerioBranding branding, Guid taskId, TimeSpan duration)
        {
            return new DomainContactAddCompletedEvent(branding, taskId, duration, _Entities, _Schema);
        }

        public IErroredEvent GetErroredMessage(IElmerioBranding branding, Guid taskId, Exception error, TimeSpan duration)
        {
            return new DomainContactAddErroredEvent(branding, taskId, error, duration, _Entities, _Schema);
        }

        /// <summary>
        /// A fresh ProcessId is generated per call; the title and description are the domain
        /// contact add resources.
        /// </summary>
        public Framework.Notification.IServiceProcessDetail GetServiceProcessDetail()
        {
            return new Framework.Notification.ServiceProcessDetail
            {
                Title = GoogleCommunicatorNotificationResources.DomainContactAddTitle,
                Description = GoogleCommunicatorNotificationResources.DomainContactAddDescription,
                ProcessId = Guid.NewGuid(),
            };
        }

        #endregion

        #endregion
    }

    #region DomainContactAddStartedEvent

    /// <summary>
    /// Start event for adding domain contacts; only the entity count is logged.
    /// </summary>
    [Serializable]
    public class DomainContactAddStartedEvent
        : GoogleAgentTaskEventBase, IStartedEvent
    {
        #region Fields

        private readonly IConnectorEntity[] _Entities;
        private readonly IEntitySchema _Schema;

        #endregion

        #region Constructors

        /// <summary>
        /// Schema is required even though the start message never reads it.
        /// </summary>
        public DomainContactAddStartedEvent(IElmerioBranding branding, Guid taskId, IConnectorEntity[] entities, IEntitySchema schema)
            : base(branding, taskId)
        {
            if (entities == null) throw new ArgumentNullException("entities");
            if (schema == null) throw new ArgumentNullException("schema");

            _Entities = entities;
            _Schema = schema;
        }

        #endregion

        #region Methods

        protected override string GetLogEntryMessage()
        {
            // Logs _Entities.Length as {0}; an empty array logs 0.
            return string.Format(GoogleCommunicatorNotificationResources.DomainContactAddStartedEventTemplate, _Entities.Length);
        }

        protected override string GetLogEntrySource()
        {
            return GoogleCommunicatorNotificationResources.DomainContactAddStartedTitle;
        }

        #endregion
    }

    #endregion

    #region DomainContactDeleteCompletedEvent

    /// <summary>
    /// Completion event for deleting domain contacts, identified by plain id strings.
    /// </summary>
    [Serializable]
    public class DomainContactDeleteCompletedEvent
        : GoogleAgentTaskCompletedEventBase
    {
        #region Fields

        private readonly string[] _Ids;

        #endregion

        #region Constructors

        public DomainContactDeleteCompletedEvent(IElmerioBranding branding, Guid taskId, TimeSpan duration, string[] ids)
            : base(branding, taskId, duration)
        {
            if (ids == null) throw new ArgumentNullException("ids");

            _Ids = ids;
        }

        #endregion

        #region Methods

        protected override string GetLogEntryMessage()
        {
            // The identity selector passes each id string straight to AffectedString; {0} is the
            // id text and {1} the duration.
            string ids = AffectedString(_Ids, e => e);
            return string.Format(GoogleCommunicatorNotificationResources.DomainContactDeleteCompletedEventTemplate, ids, Duration);
        }

        protected override string GetLogEntrySource()
        {
            return GoogleCommunicatorNotificationResources.DomainContactDeleteCompletedTitle;
        }

        #endregion
    }

    #endregion

    #region DomainContactDeleteErroredEvent

    /// <summary>
    /// Error event for deleting domain contacts.
    /// </summary>
    [Serializable]
    public class DomainContactDeleteErroredEvent
        : GoogleAgentTaskErroredEventBase
    {
        #region Fields

        private readonly string[] _Ids;

        #endregion

        #region Constructors

        public DomainContactDeleteErroredEvent(IElmerioBranding branding, Guid taskId, Exception error, TimeSpan duration, string[] ids)
            : base(branding, taskId, error, duration)
        {
            if (ids == null) throw new ArgumentNullException("ids");

            _Ids = ids;
        }

        #endregion

        #region Methods

        protected override string GetErrorLogEntryMessage()
        {
            // Fills {0} ids, {1} Error.Message and {2} Duration for insertion into the base
            // ErrorTemplate.
            string ids = AffectedString(_Ids, e => e);
            return string.Format(GoogleCommunicatorNotificationResources.DomainContactDeleteErroredEventTemplate, ids, Error.Message, Duration);
        }

        protected override string GetLogEntrySource()
        {
            return GoogleCommunicatorNotificationResources.DomainContactDeleteErroredTitle;
        }

        #endregion
    }

    #endregion

    // DomainContactDeleteNotificationFactory 
    public class DomainContactDeleteNotificationFactory
        : ITaskNotificationFactory
    {
        #region Fields

        /// <summary>
        /// Shared by all three domain contact delete events built by this factory.
        /// </summary>
        private readonly string[] _Ids;

        #endregion

        #region Constructors

        /// <summary>
        /// A null ids still throws ArgumentNullException, so no factory is ever returned holding a
        /// null array.
        /// </summary>
        public DomainContactDeleteNotificationFactory(string[] ids)
        {
            _Ids = ids;
            if (ids == null) throw new ArgumentNullException("ids");
        }

        #endregion

        #region Methods

        #region ITaskNotificationFactory Members

        /// <summary>
        /// Each call creates a new started event around the factory's id array.
        /// </summary>
        public IStartedEvent GetStartedMessage(IElmerioBranding branding, Guid taskId)
        {
            return new DomainContactDeleteStartedEvent(branding, taskId, _Ids);
        }

        public ICompletedEvent GetCompletedMessage(IElmerioBranding branding, Guid taskId, TimeSpan duration)
        {
            return new DomainContactDeleteCompletedEvent(branding, taskId, duration, _Ids);
        }

        public IErroredEvent GetErroredMessage(IElmerioBranding branding, Guid taskId, Exception error, TimeSpan duration)
        {
            return new DomainContactDeleteErroredEvent(branding, taskId, error, duration, _Ids);
        }

        /// <summary>
        /// Returns the domain contact delete title and description with a newly generated
        /// ProcessId.
        /// </summary>
        public Framework.Notification.IServiceProcessDetail GetServiceProcessDetail()
        {
            return new Framework.Notification.ServiceProcessDetail
            {
                Title = GoogleCommunicatorNotificationResources.DomainContactDeleteTitle,
                Description = GoogleCommunicatorNotificationResources.DomainContactDeleteDescription,
                ProcessId = Guid.NewGuid(),
            };
        }

        #endregion

        #endregion
    }

    #region DomainContactDeleteStartedEvent

    /// <summary>
    /// Start event for deleting domain contacts; it logs only how many ids are queued.
    /// </summary>
    [Serializable]
    public class DomainContactDeleteStartedEvent
        : GoogleAgentTaskEventBase, IStartedEvent
    {
        #region Fields

        private readonly string[] _Ids;

        #endregion

        #region Constructors

        public DomainContactDeleteStartedEvent(IElmerioBranding branding, Guid taskId, string[] ids)
            : base(branding, taskId)
        {
            if (ids == null) throw new ArgumentNullException("ids");

            _Ids = ids;
        }

        #endregion

        #region Methods

        protected override string GetLogEntryMessage()
        {
            // For example, two ids format {0} as 2.
            return string.Format(GoogleCommunicatorNotificationResources.DomainContactDeleteStartedEventTemplate, _Ids.Length);
        }

        protected override string GetLogEntrySource()
        {
            return GoogleCommunicatorNotificationResources.DomainContactDeleteStartedTitle;
        }

        #endregion
    }

    #endregion

    #region DomainContactUpdateCompletedEvent

    /// <summary>
    /// Completion event for updating domain contacts; same shape as the add event but with the
    /// update resources.
    /// </summary>
    [Serializable]
    public class DomainContactUpdateCompletedEvent
        : GoogleAgentTaskCompletedEventBase
    {
        #region Fields

        private readonly IConnectorEntity[] _Entities;
        private readonly IEntitySchema _Schema;

        #endregion

        #region Constructors

        public DomainContactUpdateCompletedEvent(IElmerioBranding branding, Guid taskId, TimeSpan duration, IConnectorEntity[] entities, IEntitySchema schema)
            : base(branding, taskId, duration)
        {
            if (entities == null) throw new ArgumentNullException("entities");
            if (schema == null) throw new ArgumentNullException("schema");

            _Entities = entities;
            _Schema = schema;
        }

        #endregion

        #region Methods

        protected override string GetLogEntryMessage()
        {
            // Each entity's multi-key value under _Schema.SchemaKey is converted to text and
            // passed to AffectedString; the result fills {0} and Duration {1}.
            string ids = AffectedString(_Entities, e => e.GetMultiKeyValue(_Schema.SchemaKey).ToString());
            return string.Format(GoogleCommunicatorNotificationResources.DomainContactUpdateCompletedEventTemplate, ids, Duration);
        }

        protected override string GetLogEntrySource()
        {
            return GoogleCommunicatorNotificationResources.DomainContactUpdateCompletedTitle;
        }

        #endregion
    }

    #endregion

    #region DomainContactUpdateErroredEvent

    /// <summary>
    /// Error event for updating domain contacts.
    /// </summary>
    [Serializable]
    public class DomainContactUpdateErroredEvent
        : GoogleAgentTaskErroredEventBase
    {
        #region Fields

        private readonly IConnectorEntity[] _Entities;
        private readonly IEntitySchema _Schema;

        #endregion

        #region Constructors

        public DomainContactUpdateErroredEvent(IElmerioBranding branding, Guid taskId, Exception error, TimeSpan duration, IConnectorEntity[] entities, IEntitySchema schema)
            : base(branding, taskId, error, duration)
        {
            if (entities == null) throw new ArgumentNullException("entities");
            if (schema == null) throw new ArgumentNullException("schema");

            _Entities = entities;
            _Schema = schema;
        }

        #endregion

        #region Methods

        protected override string GetErrorLogEntryMessage()
        {
            // Fills {0} key values, {1} Error.Message and {2} Duration; the base class adds the
            // task id and exception around it.
            string ids = AffectedString(_Entities, e => e.GetMultiKeyValue(_Schema.SchemaKey).ToString());
            return string.Format(GoogleCommunicatorNotificationResources.DomainContactUpdateErroredEventTemplate, ids, Error.Message, Duration);
        }

        protected override string GetLogEntrySource()
        {
            return GoogleCommunicatorNotificationResources.DomainContactUpdateErroredTitle;
        }

        #endregion
    }

    #endregion

    // DomainContactUpdateNotificationFactory
    public class DomainContactUpdateNotificationFactory
        : ITaskNotificationFactory
    {
        #region Fields

        /// <summary>
        /// Passed by reference to the domain contact update events this factory builds.
        /// </summary>
        private readonly IConnectorEntity[] _Entities;
        private readonly IEntitySchema _Schema;

        #endregion

        #region Constructors

        /// <summary>
        /// Both arguments are required; there is no count option for this task.
        /// </summary>
        public DomainContactUpdateNotificationFactory(IConnectorEntity[] entities, IEntitySchema schema)
        {
            if (entities == null) throw new ArgumentNullException("entities");
            if (schema == null) throw new ArgumentNullException("schema");

            _Entities = entities;
            _Schema = schema;
        }

        #endregion

        #region Methods

        #region ITaskNotificationFactory Members

        /// <summary>
        /// The entities and schema go to the start event even though it logs only their count.
        /// </summary>
        public IStartedEvent GetStartedMessage(IElmerioBranding branding, Guid taskId)
        {
            return new DomainContactUpdateStartedEvent(branding, taskId, _Entities, _Schema);
        }

        public ICompletedEvent GetCompletedMessage(IElmerioBranding branding, Guid taskId, TimeSpan duration)
        {
            return new DomainContactUpdateCompletedEvent(branding, taskId, duration, _Entities, _Schema);
        }

        public IErroredEvent GetErroredMessage(IElmerioBranding branding, Guid taskId, Exception error, TimeSpan duration)
        {
            return new DomainContactUpdateErroredEvent(branding, taskId, error, duration, _Entities, _Schema);
        }

        public Framework.Notification.IServiceProcessDetail GetServiceProcessDetail()
        {
            // Returns the domain contact update title and description with a new ProcessId on each
            // call.
            return new Framework.Notification.ServiceProcessDetail
            {
                Title = GoogleCommunicatorNotificationResources.DomainContactUpdateTitle,
                Description = GoogleCommunicatorNotificationResources.DomainContactUpdateDescription,
                ProcessId = Guid.NewGuid(),
            };
        }

        #endregion

        #endregion
    }

    #region DomainContactUpdateStartedEvent

    /// <summary>
    /// Start event for updating domain contacts; it logs the entity count.
    /// </summary>
    [Serializable]
    public class DomainContactUpdateStartedEvent
        : GoogleAgentTaskEventBase, IStartedEvent
    {
        #region Fields

        private readonly IConnectorEntity[] _Entities;
        private readonly IEntitySchema _Schema;

        #endregion

        #region Constructors

        public DomainContactUpdateStartedEvent(IElmerioBranding branding, Guid taskId, IConnectorEntity[] entities, IEntitySchema schema)
            : base(branding, taskId)
        {
            if (entities == null) throw new ArgumentNullException("entities");
            if (schema == null) throw new ArgumentNullException("schema");

            _Entities = entities;
            _Schema = schema;
        }

        #endregion

        #region Methods

        protected override string GetLogEntryMessage()
        {
            // Fills {0} with _Entities.Length.
            return string.Format(GoogleCommunicatorNotificationResources.DomainContactUpdateStartedEventTemplate, _Entities.Length);
        }

        protected override string GetLogEntrySource()
        {
            return GoogleCommunicatorNotificationResources.DomainContactUpdateStartedTitle;
        }

        #endregion
    }

    #endregion

    #region GoogleAgentTaskCompletedEventBase

    /// <summary>
    /// Base for completion events: it adds the measured duration to the common event data and
    /// implements ICompletedEvent.
    /// </summary>
    [Serializable]
    public abstract class GoogleAgentTaskCompletedEventBase
        : GoogleAgentTaskEventBase, ICompletedEvent
    {
        #region Constructors

        /// <summary>
        /// Stores duration as given; a zero or negative TimeSpan is not rejected.
        /// </summary>
        protected GoogleAgentTaskCompletedEventBase(IElmerioBranding branding, Guid taskId, TimeSpan duration)
            : base(branding, taskId)
        {
            Duration = duration;
        }

        #endregion

        #region Properties

        #region ICompletedEvent Members

        /// <summary>
        /// The setter is private and only the constructor sets it, so the value is fixed once the
        /// event exists.
        /// </summary>
        public TimeSpan Duration { get; private set; }

        #endregion

        #endregion
    }

    #endregion

    #region GoogleAgentTaskErroredEventBase

    /// <summary>
    /// Base for error events: subclasses supply only task-specific text, and this class formats the
    /// full message and the Error log level.
    /// </summary>
    [Serializable]
    public abstract class GoogleAgentTaskErroredEventBase
        : GoogleAgentTaskEventBase, IErroredEvent
    {
        #region Fields

        /// <summary>
        /// Backing fields for the read-only IErroredEvent properties, set only in the constructor.
        /// </summary>
        private readonly TimeSpan _Duration;
        private readonly Exception _Error;
        /// <summary>
        /// The error template: {0} the task's id, {1} the task-specific text, {2} the error.
        /// </summary>
        private static readonly string ErrorTemplate = GoogleCommunicatorNotificationResources.AgentNotificationErrorTemplate;

        #endregion

        #region Abstract Methods

        /// <summary>
        /// Subclasses return their task-specific text here; GetLogEntryMessage below inserts it
        /// into ErrorTemplate.
        /// </summary>
        protected abstract string GetErrorLogEntryMessage();

        #endregion

        #region Constructors

        /// <summary>
        /// Unlike the subclasses' array arguments, error is not null-checked here and is stored as
        /// given.
        /// </summary>
        protected GoogleAgentTaskErroredEventBase(IElmerioBranding branding, Guid taskId, Exception error, TimeSpan duration)
            : base(branding, taskId)
        {
            _Duration = duration;
            _Error = error;
        }

        #endregion

        #region Properties

        #region IErroredEvent Members

        public TimeSpan Duration
        {
            get { return _Duration; }
        }

        public Exception Error
        {
            get { return _Error; }
        }

        #endregion

        #endregion

        #region Methods

        /// <summary>
        /// Every error event logs at Error level, whatever the task.
        /// </summary>
        protected override LoggingLevel GetLogEntryLevel()
        {
            return LoggingLevel.Error;
        }

        protected override string GetLogEntryMessage()
        {
            // {2} receives the Exception object itself, so string.Format uses its ToString(),
            // which includes the type, message and stack trace; the subclass text usually holds
            // only Error.Message.
            return string.Format(ErrorTemplate, TaskId, GetErrorLogEntryMessage(), _Error);
        }

        #endregion
    }

    #endregion
}
