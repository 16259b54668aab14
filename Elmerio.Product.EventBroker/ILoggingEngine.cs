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
  /// Describes a logging engine.
  /// </summary>
  public interface ILoggingEngine : IEngine, IEngineState, IEngineStatus, IElmerioEnginePlugIn, IDisposable
  {
    /// <summary>
    /// Reads the current log file.
    /// </summary>
    /// <returns></returns>
    IEnumerable<ILogEntry> ReadCurrentLog();

    /// <summary>
    /// Reads the current log file with skipping and taking capability.
    /// </summary>
    /// <param name="skip"></param>
    /// <param name="take"></param>
    /// <returns></returns>
    IEnumerable<ILogEntry> ReadCurrentLog(int skip, int take);

    /// <summary>
    /// Reads a log file.
    /// </summary>
    /// <param name="date"></param>
    /// <param name="skip"></param>
    /// <param name="take"></param>
    /// <returns></returns>
    IEnumerable<ILogEntry> ReadLog(DateTime date, int skip, int take);

    /// <summary>
    /// Reads a log file.
    /// </summary>
    /// <param name="date"></param>
    /// <returns></returns>
    IEnumerable<ILogEntry> ReadLog(DateTime date);

    /// <summary>
    /// Reads a log defined by a JINQ lambda.
    /// </summary>
    /// <param name="date"></param>
    /// <param name="search"></param>
    /// <param name="skip"></param>
    /// <param name="take"></param>
    /// <returns></returns>
    IEnumerable<ILogEntry> ReadLogSearch(DateTime date, string search, int skip, int take);

    /// <summary>
    /// Reads a log defined by a JINQ lambda.
    /// </summary>
    /// <param name="date"></param>
    /// <param name="search"></param>
    /// <returns></returns>
    IEnumerable<ILogEntry> ReadLogSearch(DateTime date, string search);

    /// <summary>
    /// Gets a list of known log file dates.
    /// </summary>
    /// <returns></returns>
    IEnumerable<DateTime> GetAvailableLogFileDates();

    /// <summary>
    /// Gets a list of known log file names.
    /// </summary>
    /// <returns></returns>
    IEnumerable<string> GetAvailableLogFiles();

    /// <summary>
    /// Gets the configuration information for the logging engine.
    /// </summary>
    /// <returns></returns>
    LoggingEngineConfigurationInformation GetLoggingEngineConfiguration();

    /// <summary>
    /// Saves the configuration information for the logging engine.
    /// </summary>
    /// <param name="configurationInformation"></param>
    void SaveLoggingEngineConfiguration(LoggingEngineConfigurationInformation configurationInformation);

    /// <summary>
    /// Get the count of a log file.
    /// </summary>
    /// <param name="date"></param>
    /// <returns></returns>
    int GetLogCount(DateTime date);

    /// <summary>
    /// Get the count of a log file with a search Jinq expression.
    /// </summary>
    /// <param name="date"></param>
    /// <param name="search"></param>
    /// <returns></returns>
    int GetLogCountSearch(DateTime date, string search);

    /// <summary>
    /// Get the count of the current log file.
    /// </summary>
    /// <returns></returns>
    int GetCurrentLogCount();

    /// <summary>
    /// Get the count of the current log file with a search Jinq expression.
    /// </summary>
    /// <param name="search"></param>
    /// <returns></returns>
    int GetCurrentLogCountSearch(string search);

    /// <summary>
    /// Download a log file.
    /// </summary>
    /// <param name="date"></param>
    /// <returns></returns>
    Stream DownloadLogFile(DateTime date);
  }
}
