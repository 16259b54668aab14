using System;
using System.Runtime.Serialization;

#region using Elmerio

using ZenmeDor;

#endregion

namespace Elmerio.Product.EventBroker
{
  /// <summary>
  /// Defines configuration information for system health logging.
  /// </summary> 
  [DataContract]
  public class LoggingEngineConfigurationInformation : ILoggingEngineConfigurationInformation
  {
    /// <summary>
    /// The number of days to maintain log files.
    /// </summary>
    [DataMember]
    public int DaysKeepBuiltinLogs { get; protected set; }

    /// <summary>
    /// The builtin log file prefix.
    /// </summary>
    [DataMember]
    public string BuiltinLogsFilePrefix { get; protected set; }

    /// <summary>
    /// Construct an instance of the <see cref="LoggingEngineConfigurationInformation"/> class.
    /// </summary>
    /// <param name="daysKeepBuiltinLogs"></param>
    public LoggingEngineConfigurationInformation(int daysKeepBuiltinLogs, string builtinLogsFilePrefix)
    {
      // A null prefix is rejected; an empty prefix is accepted. The day count is not range-checked
      // here, so zero or negative values pass through unchanged.
      if (builtinLogsFilePrefix == null)
        throw new ArgumentNullException("builtinLogsFilePrefix");

      // The setters are protected, so these values are fixed at construction except by derived
      // types and by data contract deserialization.
      this.DaysKeepBuiltinLogs = daysKeepBuiltinLogs;
      this.BuiltinLogsFilePrefix = builtinLogsFilePrefix;
    }
  }
}
