/*
 * Runs an event broker engine as a Windows service and maps each service control command onto the
 * engine's lifecycle. Start builds, initializes and starts a fresh engine, and stop halts it,
 * disposes it and clears the field. Shutdown and pause only halt it, and continue restarts the
 * same instance. Each handler writes any failure to the Windows application event log and rethrows
 * it, so ServiceBase still sees the error.
 */
using System;
using System.IO;
using System.ServiceProcess;
using ZenmeDor;

namespace Elmerio.Product.EventBroker
{
    public class EventBrokerService32 : ServiceBase
    {
        /// <summary>
        /// Source name attached to log entries for exceptions that are not ElmerioServerException.
        /// </summary>
        private const string LogEntrySource = "ELMERIO Event Broker Service";
        private ElmerioEngine _ElmerioEngine;
        /// <summary>
        /// Set once in the constructor and passed to every engine this service creates.
        /// </summary>
        private readonly DirectoryInfo _AssemblyExecutionPath;

        public EventBrokerService32(DirectoryInfo assemblyExecutionPath)
        {
            if (assemblyExecutionPath == null) throw new ArgumentNullException("assemblyExecutionPath");
            _AssemblyExecutionPath = assemblyExecutionPath;
            _ElmerioEngine = null;
            ServiceName = EventBrokerBranding.Instance.ServiceName;
        }

        protected override void OnStart(string[] args)
        {
            base.OnStart(args);
            try
            {
                // A new engine is built on each start, so a start after a stop never touches the
                // engine that OnStop disposed.
                _ElmerioEngine = new EventBrokerServiceEngine(_AssemblyExecutionPath);
                _ElmerioEngine.Initialize();
                _ElmerioEngine.Start();
            }
            catch (ElmerioServerException elmerioServerException)
            {
                LogServerError(elmerioServerException);
                // A bare throw keeps the original stack trace after the exception has been logged.
                throw;
            }
            catch (Exception ex)
            {
                LogGeneralError(ex);
                throw;
            }
        }

        protected override void OnStop()
        {
            try
            {
                _ElmerioEngine.Stop();
            }
            catch (ElmerioServerException elmerioServerException)
            {
                LogServerError(elmerioServerException);
                throw;
            }
            catch (Exception ex)
            {
                LogGeneralError(ex);
                throw;
            }
            finally
            {
                // This runs even when Stop throws, so the engine is always disposed and the field
                // cleared; a later Dispose call then finds null and skips its own cleanup.
                _ElmerioEngine.Dispose();
                _ElmerioEngine = null;
                base.OnStop();
            }
        }

        protected override void OnShutdown()
        {
            base.OnShutdown();
            try
            {
                _ElmerioEngine.Stop();
            }
            catch (ElmerioServerException elmerioServerException)
            {
                LogServerError(elmerioServerException);
                throw;
            }
            catch (Exception ex)
            {
                LogGeneralError(ex);
                throw;
            }
        }

        protected override void OnPause()
        {
            base.OnPause();
            try
            {
                // Pause only halts the engine, so OnContinue can call Start on the same instance
                // without running Initialize again.
                _ElmerioEngine.Stop();
            }
            catch (ElmerioServerException elmerioServerException)
            {
                LogServerError(elmerioServerException);
                throw;
            }
            catch (Exception ex)
            {
                LogGeneralError(ex);
                throw;
            }
        }

        protected override void OnContinue()
        {
            base.OnContinue();
            try
            {
                _ElmerioEngine.Start();
            }
            catch (ElmerioServerException elmerioServerException)
            {
                LogServerError(elmerioServerException);
                throw;
            }
            catch (Exception ex)
            {
                LogGeneralError(ex);
                throw;
            }
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);

            // After a normal OnStop the field is null, so this branch runs only for an engine that
            // OnStop has not already disposed.
            if (disposing && _ElmerioEngine != null)
            {
                try
                {
                    _ElmerioEngine.Stop();
                }
                catch (ElmerioServerException elmerioServerException)
                {
                    // Errors are logged but not rethrown here, so the engine is still disposed and
                    // Dispose itself does not throw.
                    LogServerError(elmerioServerException);
                }
                catch (Exception ex)
                {
                    LogGeneralError(ex);
                }
                _ElmerioEngine.Dispose();
            }
        }

        private static void LogServerError(ILogEntry logEntry)
        {
            // A new writer is opened and disposed for each entry; none is kept between calls.
            using (ILogWriter logWriter = new ApplicationWinEventLogWriter())
            {
                logWriter.WriteLogEntry(logEntry);
            }
        }

        private static void LogGeneralError(Exception error)
        {
            // Other exceptions are wrapped as Critical entries under LogEntrySource so they go
            // through the same writer path as server errors.
            var logEntry = new ElmerioGeneralErrorLogEntry(error, LogEntrySource, LoggingLevel.Critical);
            LogServerError(logEntry);
        }
    }
}
