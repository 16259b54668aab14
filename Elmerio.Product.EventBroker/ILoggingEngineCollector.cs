using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.IO;

#region using Elmerio

using ZenmeDor;

#endregion

namespace Elmerio.Product.EventBroker
{
  /// <summary>
  /// Defines a service contract for the system health logging engine to access its data.
  /// </summary> 
  [ServiceContract]
  public interface ILoggingEngineCollector
  {
    /// <summary>
    /// Gets a log file's count.
    /// </summary>
    /// <param name="date"></param>
    /// <returns></returns>
    [OperationContract]
    int GetLogCount(DateTime date);

    /// <summary>
    /// Gets the current log file count.
    /// </summary>
    /// <returns></returns>
    [OperationContract]
    int GetCurrentLogCount();

    /// <summary>
    /// Gets a JINQ search's count in a log file.
    /// </summary>
    /// <param name="date"></param>
    /// <param name="search"></param>
    /// <returns></returns>
    [OperationContract]
    int GetLogSearchCount(DateTime date, string search);

    /// <summary>
    /// Gets a JINQ search's count in current log file.
    /// </summary>
    /// <param name="search"></param>
    /// <returns></returns>
    [OperationContract]
    int GetCurrentLogSearchCount(string search);

    /// <summary>
    /// Reads a log file.
    /// </summary>
    /// <param name="skip"></param>
    /// <param name="take"></param>
    /// <returns></returns>
    [OperationContract]
    Stream ReadLogSearchSkipTake(DateTime date, string search, int skip, int take);

    /// <summary>
    /// Reads a log file.
    /// </summary>
    /// <param name="date"></param>
    /// <param name="search"></param>
    /// <returns></returns>
    [OperationContract]
    Stream ReadLogSearch(DateTime date, string search);

    /// <summary>
    /// Reads a log file.
    /// </summary>
    /// <param name="skip"></param>
    /// <param name="take"></param>
    /// <returns></returns>
    [OperationContract]
    Stream ReadLogSkipTake(DateTime date, int skip, int take);

    /// <summary>
    /// Reads a log file.
    /// </summary>
    /// <param name="date"></param>
    /// <returns></returns>
    [OperationContract]
    Stream ReadLog(DateTime date);

    /// <summary>
    /// Gets a list of known log file dates.
    /// </summary>
    /// <returns></returns>
    [OperationContract]
    IEnumerable<DateTime> GetAvailableLogFileDates();

    /// <summary>
    /// Gets the configuration information for the logging engine.
    /// </summary>
    /// <returns></returns>
    [OperationContract]
    LoggingEngineConfigurationInformation GetLoggingEngineConfiguration();

    /// <summary>
    /// Saves the configuration information for the logging engine.
    /// </summary>
    /// <param name="configurationInformation"></param>
    [OperationContract]
    void SaveLoggingEngineConfiguration(LoggingEngineConfigurationInformation configurationInformation);

    /// <summary>
    /// Download a log file.
    /// </summary>
    /// <param name="date"></param>
    /// <returns></returns>
    [OperationContract]
    Stream DownloadLogFile(DateTime date);
  }
}
