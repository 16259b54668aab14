/*
 * Builds the started, completed and errored notifications for an org unit update task from the
 * entities, schema and optional matching count held since construction. Whether matchingEntities
 * is null decides which message template every event uses. With a value, the started message gets
 * the entity count and that value, say 3 and 10. With null, the async templates are used instead.
 */
using System;
using ZenmeDor;
using ZenmeDor.Notification;
using Elmerio.Product.IdentityBroker.Notifiers;

namespace Elmerio.Product.IdentityBroker
{
  /// <summary>
  /// Org unit update factory.
  /// </summary>
  public class OrgUnitUpdateNotificationFactory : ITaskNotificationFactory
  {
    private readonly IConnectorEntity[] _Entities;
    private readonly IEntitySchema _Schema;
    private readonly int? _MatchingEntities;

    /// <summary>
    /// Construct using org units.
    /// </summary>
    /// <param name="entities">Org units to process.</param>
    /// <param name="schema">Entity being processed.</param>
    /// <param name="matchingEntities">How many entities matched.</param>
    public OrgUnitUpdateNotificationFactory(IConnectorEntity[] entities, IEntitySchema schema, int? matchingEntities = null)
    {
      // The throw expressions reject null before any field is set, so every event gets non-null
      // entities and schema.
      _Entities = entities ?? throw new ArgumentNullException("entities");
      _Schema = schema ?? throw new ArgumentNullException("schema");
      _MatchingEntities = matchingEntities;
    }

    public IStartedEvent GetStartedMessage(IElmerioBranding branding, Guid taskId)
    {
      return new OrgUnitUpdateStartedEvent(branding, taskId, _Entities, _Schema, _MatchingEntities);
    }

    public ICompletedEvent GetCompletedMessage(IElmerioBranding branding, Guid taskId, TimeSpan duration)
    {
      return new OrgUnitUpdateCompletedEvent(branding, taskId, duration, _Entities, _Schema, _MatchingEntities);
    }

    /// <summary>
    /// With a matching count, the errored event reports the entity count, error message, count and
    /// duration. Without one, it lists the affected entity keys instead.
    /// </summary>
    public IErroredEvent GetErroredMessage(IElmerioBranding branding, Guid taskId, Exception error, TimeSpan duration)
    {
      return new OrgUnitUpdateErroredEvent(branding, taskId, error, duration, _Entities, _Schema, _MatchingEntities);
    }

    /// <summary>
    /// Get service process details for the work this factory represents.
    /// </summary>
    /// <returns>Details.</returns>
    public IServiceProcessDetail GetServiceProcessDetail()
    {
      return new ServiceProcessDetail
        {
          Title = GoogleCommunicatorNotificationResources.OrgUnitUpdateTitle,
          Description = GoogleCommunicatorNotificationResources.OrgUnitUpdateDescription,
          ProcessId = Guid.NewGuid()
        };
    }
  }
}
