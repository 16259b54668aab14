/*
 * Wraps another stored values engine and forwards every member to it, adding logging only around
 * loading and saving. When either of those throws, a critical log entry is sent to the registered
 * sinks through the notification message service, and the exception is then rethrown unchanged.
 */
using System;
using System.IO.IsolatedStorage;
using ZenmeDor;
using Elmerio.Notification;

namespace Elmerio.Product.EventBroker
{
  public class StoredValuesEngineLoggingDecorator : IStoredValuesEngine
  {
    private const string LogEntrySource = "Stored Values Engine";

    private readonly IStoredValuesEngine _DecoratedEngine;
    private readonly INotificationMessageService _MessageService;

    /// <summary>
    /// Both collaborators are required; a null for either throws ArgumentNullException before any
    /// field is set.
    /// </summary>
    public StoredValuesEngineLoggingDecorator(IStoredValuesEngine storedValuesEngine, INotificationMessageService messageService)
    {
      if (storedValuesEngine == null) { throw new ArgumentNullException("storedValuesEngine"); }
      if (messageService == null) { throw new ArgumentNullException("messageService"); }

      _DecoratedEngine = storedValuesEngine;
      _MessageService = messageService;
    }


    /// <summary>
    /// Lifecycle calls pass straight through without logging.
    /// </summary>
    public void Dispose()
    {
      _DecoratedEngine.Dispose();
    }

    public void Initialize()
    {
      _DecoratedEngine.Initialize();
    }

    public void Start()
    {
      _DecoratedEngine.Start();
    }

    public void Stop()
    {
      // The wrapped engine saves from its own Stop, so a save failure there reaches the caller
      // without a log entry.
      _DecoratedEngine.Stop();
    }

    public void LoadStoredValueCollection()
    {
      try
      {
        _DecoratedEngine.LoadStoredValueCollection();
      }
      catch (Exception exception)
      {
        // The entry is sent before the rethrow, so it is logged whether or not a caller handles
        // the exception.
        LogException(exception, StoredValuesEngineResources.LoadStoredValuesErrorMessage);
        throw; // there are some collaborators in the chain of responsibility that need to handle this exception
      }
    }

    public void SaveStoredValuesCollection(IStoredValueCollection storedValueCollection)
    {
      try
      {
        _DecoratedEngine.SaveStoredValuesCollection(storedValueCollection);
      }
      catch (Exception exception)
      {
        LogException(exception, StoredValuesEngineResources.SaveStoredValuesErrorMessage);
        throw; // there are some collaborators in the chain of responsibility that need to handle this exception
      }
    }

    public IStoredValueCollection StoredValueCollection { get { return _DecoratedEngine.StoredValueCollection; } }


    /// <summary>
    /// Each entry is stamped in UTC and tagged with the branding name, the fixed source and the
    /// General logging level.
    /// </summary>
    private void LogMessage(SeverityType logSeverity, string logMessage)
    {
      var logEntry =
          new LogEntry(
              DateTime.UtcNow,
              EventBrokerBranding.Instance.CompanyAndProductName,
              LogEntrySource,
              logSeverity,
              logMessage,
              LoggingLevel.General
              );

      _MessageService.NotifyRegisteredSinksOfMessage<ILogEntryNotification>(new LogEntryNotification(logEntry));
    }

    private void LogException(Exception exception, string errorMessage)
    {
      // The text is the error message, a line break, then the exception's ToString output with its
      // type, message and stack trace.
      LogMessage(
        SeverityType.Critical,
        string.Format(
          "{0}{1}{2}",
          errorMessage,
          Environment.NewLine,
          exception));
    }
  }
}
