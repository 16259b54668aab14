/*
 * Gives Google agent task events shared log defaults (information severity, standard level, the
 * Google agent module name) and a helper that subclasses use to summarise affected items in their
 * messages.
 */
using System;
using Framework = ZenmeDor;
using System.Globalization;
using System.Linq;
using ZenmeDor;
using ZenmeDor.Logging;
using ZenmeDor.Notification;
using ZenmeDor.Notification.Interfaces;

namespace Elmerio.Product.IdentityBroker
{
  [Serializable]
  public abstract class GoogleAgentTaskEventBase : TaskEvent
  {
    protected GoogleAgentTaskEventBase(IElmerioBranding branding, Guid taskId)
      : base(branding, taskId)
    {
    }

    protected override SeverityType GetLogEntrySeverity()
    {
      return SeverityType.Information;
    }

    protected override string GetLogEntryModule()
    {
      return GoogleCommunicatorResources.GoogleAgentModuleName;
    }

    protected override LoggingLevel GetLogEntryLevel()
    {
      return LoggingLevel.Standard;
    }

    /// <summary>
    /// Below the threshold the extracted names are joined with commas; otherwise only the count is
    /// shown. With the default 5, three items give "a, b, c", five give "5", and none give an empty
    /// string.
    /// </summary>
    protected string AffectedString<TType>(TType[] affected, Func<TType, string> extract, int threshold = 5)
    {
      return affected.Length < threshold ? string.Join(", ", affected.Select(extract)) : affected.Length.ToString(CultureInfo.InvariantCulture);
    }
  }
}
