using System;
using ZenmeDor;
using ZenmeDor.Notification;
using ZenmeDor.Notification.Interfaces;
using Elmerio.Product.IdentityBroker.Notifiers;

namespace Elmerio.Product.IdentityBroker
{
  /// <summary>
  /// Gives each stage of a group add task its own event, all built from the same entities and
  /// schema captured here.
  /// </summary>
  public class GroupAddNotificationFactory : ITaskNotificationFactory
  {
    #region Fields
    private readonly IConnectorEntity[] _Entities;
    private readonly IEntitySchema _Schema;
    #endregion

    #region Constructors
    /// <summary>
    /// Construct a new instance.
    /// </summary>
    /// <param name="entities">The entities being updated.</param>
    /// <param name="schema">The schema entities are being updated against.</param>
    public GroupAddNotificationFactory(IConnectorEntity[] entities, IEntitySchema schema)
    {
      // Nulls are refused now, since every event this factory creates rejects them as well and
      // would throw only when the task reports.
      if (entities == null)
        throw new ArgumentNullException("entities");

      if (schema == null)
        throw new ArgumentNullException("schema");

      _Entities = entities;
      _Schema = schema;
    }
    #endregion

    #region Implementation of ITaskNotificationFactory
    /// <summary>
    /// Returns a process started message.
    /// </summary>
    /// <param name="branding">The branding associated with the message.</param>
    /// <param name="taskId">The task id associated with the message.</param>
    /// <returns>
    /// Returns a process started message.
    /// </returns>
    public IStartedEvent GetStartedMessage(IElmerioBranding branding, Guid taskId)
    {
      return new GroupAddStartedEvent(branding, taskId, _Entities, _Schema);
    }

    /// <summary>
    /// Returns a process completed message.
    /// </summary>
    /// <param name="branding">The branding associated with the message.</param>
    /// <param name="taskId">The task id associated with the message.</param>
    /// <param name="duration">The duration of the process.</param>
    /// <returns>
    /// Returns a process completed message.
    /// </returns>
    public ICompletedEvent GetCompletedMessage(IElmerioBranding branding, Guid taskId, TimeSpan duration)
    {
      return new GroupAddCompletedEvent(branding, taskId, duration, _Entities, _Schema);
    }

    /// <summary>
    /// Returns a process errored message.
    /// </summary>
    /// <param name="branding">The branding associated with the message.</param>
    /// <param name="taskId">The task id associated with the message.</param>
    /// <param name="error">The associated error with the process.</param>
    /// <param name="duration">The duration of the process.</param>
    /// <returns>
    /// Returns a process errored message.
    /// </returns>
    public IErroredEvent GetErroredMessage(IElmerioBranding branding, Guid taskId, Exception error, TimeSpan duration)
    {
      return new GroupAddErroredEvent(branding, taskId, error, duration, _Entities, _Schema);
    }

    /// <summary>
    /// Returns the service process detail for this notification.
    /// </summary>
    /// <returns>
    /// Returns the service process detail for this notification.
    /// </returns>
    public IServiceProcessDetail GetServiceProcessDetail()
    {
      // A new process id is generated on every call, so two calls never return the same id.
      return new ServiceProcessDetail
      {
        Title = GoogleCommunicatorNotificationResources.GroupAddTitle,
        Description = GoogleCommunicatorNotificationResources.GroupAddDescription,
        ProcessId = Guid.NewGuid()
      };
    }
    #endregion
  }
}
