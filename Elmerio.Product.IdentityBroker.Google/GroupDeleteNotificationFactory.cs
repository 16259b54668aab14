using System;
using ZenmeDor;
using ZenmeDor.Notification;
using ZenmeDor.Notification.Interfaces;
using Elmerio.Product.IdentityBroker.Notifiers;
using MultiKeyValue = ZenmeDor.MultiKeyValue<ZenmeDor.GroupedNameValueCollectionKey>;

namespace Elmerio.Product.IdentityBroker
{
  /// <summary>
  /// Represents a delete notification factory.
  /// </summary>
  public class GroupDeleteNotificationFactory : ITaskNotificationFactory
  {
    #region Fields
    /// <summary>
    /// Deletes carry only keys, so this factory needs no schema, unlike the add and update
    /// factories.
    /// </summary>
    private readonly MultiKeyValue[] _Keys;
    #endregion

    #region Constructors
    /// <summary>
    /// Construct a new instance.
    /// </summary>
    /// <param name="keys">The entity keys being deleted.</param>
    public GroupDeleteNotificationFactory(MultiKeyValue[] keys)
    {
      // Refused here so that none of the events built later receives a null key array.
      if (keys == null)
        throw new ArgumentNullException("keys");

      _Keys = keys;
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
      return new GroupDeleteStartedEvent(branding, taskId, _Keys);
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
      return new GroupDeleteCompletedEvent(branding, taskId, duration, _Keys);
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
      return new GroupDeleteErroredEvent(branding, taskId, error, duration, _Keys);
    }

    /// <summary>
    /// Returns the service process detail for this notification.
    /// </summary>
    /// <returns>
    /// Returns the service process detail for this notification.
    /// </returns>
    public IServiceProcessDetail GetServiceProcessDetail()
    {
      // Each call creates a fresh process id.
      return new ServiceProcessDetail
      {
        Title = GoogleCommunicatorNotificationResources.GroupDeleteTitle,
        Description = GoogleCommunicatorNotificationResources.GroupDeleteDescription,
        ProcessId = Guid.NewGuid()
      };
    }
    #endregion
  }
}
