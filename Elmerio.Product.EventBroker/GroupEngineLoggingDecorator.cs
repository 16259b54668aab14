/*
 * Wraps another IGroupEngine and writes log entries about its group operations through the
 * notification message service, leaving results and exceptions unchanged. State, change id and the
 * start, stop, initialize and dispose calls pass straight through without logging. Each group call
 * logs an error entry and rethrows if the wrapped engine fails; the add, update and remove calls
 * also log an information entry when they succeed, while reads log nothing on success.
 */
using System;
using System.Collections.Generic;
using ZenmeDor;
using Elmerio.Notification;

namespace Elmerio.Product.EventBroker
{
    public class GroupEngineLoggingDecorator : IGroupEngine
    {

        /// <summary>
        /// Source name stamped on every log entry this decorator writes.
        /// </summary>
        private const String LogEntrySource = "Group Engine";
        private readonly IGroupEngine _DecoratedEngine;
        private readonly INotificationMessageService _MessageService;

        public GroupEngineLoggingDecorator(IGroupEngine decoratedEngine, INotificationMessageService messageService)
        {
            if (decoratedEngine == null) throw new ArgumentNullException("decoratedEngine");
            if (messageService == null) throw new ArgumentNullException("messageService");

            _DecoratedEngine = decoratedEngine;
            _MessageService = messageService;
        }

        #region 'IEngineState' Members

        public EngineState State { get { return _DecoratedEngine.State; } }

        #endregion

        #region 'IEngineStatus' Members

        public Guid ChangeId { get { return _DecoratedEngine.ChangeId; } }

        #endregion

        #region 'IElmerioEnginePlugIn' Members

        public void Dispose() { _DecoratedEngine.Dispose(); }

        public void Initialize() { _DecoratedEngine.Initialize(); }

        public void Start() { _DecoratedEngine.Start(); }

        public void Stop() { _DecoratedEngine.Stop(); }

        #endregion

        #region 'IGroupEngine' Members

        public IEnumerable<Group> GetGroups()
        {
            try { return _DecoratedEngine.GetGroups(); }
            catch (Exception e)
            {
                LogException(e, GroupEngineResources.GetGroupsErrorMessage);
                // A bare throw rethrows the same exception with its stack trace, so callers see
                // the wrapped engine's failure unchanged, only after it has been logged.
                throw;
            }
        }

        public IGroup GetGroup(Guid groupId)
        {
            try { return _DecoratedEngine.GetGroup(groupId); }
            catch (Exception e)
            {
                LogException(e, String.Format(GroupEngineResources.GetGroupErrorMessage, groupId));
                throw;
            }
        }

        public IEnumerable<Group> GetBoundaryGroups(Boolean exclusionGroup)
        {
            try { return _DecoratedEngine.GetBoundaryGroups(exclusionGroup); }
            catch (Exception e)
            {
                LogException(e, GroupEngineResources.GetBoundaryGroupsErrorMessage);
                throw;
            }
        }

        public Guid AddGroup(GroupInformation groupInformation)
        {
            try
            {
                var key = _DecoratedEngine.AddGroup(groupInformation);
                // The success entry names the group from the information passed in, and is written
                // only after the wrapped add has returned a key.
                LogMessage(SeverityType.Information, String.Format(GroupEngineResources.AddGroupSuccessMessage, groupInformation.Name));
                return key;
            }
            catch (Exception e)
            {
                LogException(e, GroupEngineResources.AddGroupErrorMessage);
                throw;
            }
        }

        public void UpdateGroup(Group group)
        {
            try
            {
                _DecoratedEngine.UpdateGroup(group);
                LogMessage(SeverityType.Information, String.Format(GroupEngineResources.UpdateGroupSuccessMessage, group.Name));
            }
            catch (Exception e)
            {
                // The error entry names the group by the name on the object passed in, since the
                // update may not have taken place.
                LogException(e, String.Format(GroupEngineResources.UpdateGroupErrorMessage, group.Name));
                throw;
            }
        }

        public void RemoveGroup(Guid id)
        {
            try
            {
                _DecoratedEngine.RemoveGroup(id);
                // Removal is logged by id, as the decorator has no name for the removed group.
                LogMessage(SeverityType.Information, String.Format(GroupEngineResources.RemoveGroupSuccessMessage, id));
            }
            catch (Exception e)
            {
                LogException(e, String.Format(GroupEngineResources.RemoveGroupErrorMessage, id));
                throw;
            }
        }

        #endregion

        #region Private Methods

        private void LogMessage(SeverityType logSeverity, String logMessage)
        {
            // Every entry is time-stamped in UTC and carries LoggingLevel.Information whatever its
            // severity; only the severity argument tells errors from information.
            ILogEntry logEntry = new LogEntry(DateTime.UtcNow, EventBrokerBranding.Instance.CompanyAndProductName, LogEntrySource, logSeverity, logMessage, LoggingLevel.Information);

            _MessageService.NotifyRegisteredSinksOfMessage<ILogEntryNotification>(new LogEntryNotification(logEntry));
        }

        private void LogException(Exception exception, String errorMessage)
        {
            // The exception's full text, including its stack trace, follows the message on a new
            // line.
            LogMessage(SeverityType.Error, String.Format("{0}{1}{2}", errorMessage, Environment.NewLine, exception));
        }

        #endregion
    }
}
