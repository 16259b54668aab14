using System;
using ZenmeDor;
using ZenmeDor.Notification;
using ZenmeDor.Notification.Interfaces;
using Elmerio.Product.IdentityBroker.Notifiers;

namespace Elmerio.Product.IdentityBroker
{
  /// <summary>
  /// Builds the events for a group update task, passing the optional matching count to each so that
  /// all three choose the same form of template.
  /// </summary>
  public class GroupUpdateNotificationFactory : ITaskNotificationFactory
  {
    #region Fields
    private readonly IConnectorEntity[] _Entities;
    private readonly IEntitySchema _Schema;
    /// <summary>
    /// Optional and null by default, in which case every event uses its async template.
    /// </summary>
    private readonly int? _MatchingEntities;
    #endregion

    #region Constructors
    /// <summary>
    /// Construct a new instance.
    /// </summary>
    /// <param name="entities">The entities being updated.</param>
    /// <param name="schema">The schema entities are being updated against.</param>
    /// <param name="matchingEntities">The entities matching the filter.</param>
    public GroupUpdateNotificationFactory(IConnectorEntity[] entities, IEntitySchema schema, int? matchingEntities = null)
    {
      // Refused here because every event created from this factory rejects nulls too.
      if (entities == null)
        throw new ArgumentNullException("entities");

      if (schema == null)
        throw new ArgumentNullException("schema");

      _Entities = entities;
      _Schema = schema;
      _MatchingEntities = matchingEntities;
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
      return new GroupUpdateStartedEvent(branding, taskId, _Entities, _Schema, _MatchingEntities);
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
      return new GroupUpdateCompletedEvent(branding, taskId, duration, _Entities, _Schema, _MatchingEntities);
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
      return new GroupUpdateErroredEvent(branding, taskId, error, duration, _Entities, _Schema, _MatchingEntities);
    }

    /// <summary>
    /// Returns the service process detail for this notification.
    /// </summary>
    /// <returns>
    /// Returns the service process detail for this notification.
    /// </returns>
    public IServiceProcessDetail GetServiceProcessDetail()
    {
      // A new process id is created on each call.
      return new ServiceProcessDetail
      {
        Title = GoogleCommunicatorNotificationResources.GroupUpdateTitle,
        Description = GoogleCommunicatorNotificationResources.GroupUpdateDescription,
        ProcessId = Guid.NewGuid()
      };
    }
    #endregion
  }
}
