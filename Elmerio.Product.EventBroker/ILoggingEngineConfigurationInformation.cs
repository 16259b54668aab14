#region using Elmerio

using ZenmeDor;

#endregion

namespace Elmerio.Product.EventBroker
{
  /// <summary>
  /// Defines configuration information for the system health logging engine.
  /// </summary>
  public interface ILoggingEngineConfigurationInformation
  {
    /// <summary>
    /// The number of days to maintain log files.
    /// </summary>
    int DaysKeepBuiltinLogs { get; }

    /// <summary>
    /// The builtin log file prefix.
    /// </summary>
    string BuiltinLogsFilePrefix { get; }
  }
}
