using System;
using System.IO;
using System.ServiceProcess;
using ZenmeDor;

namespace Elmerio.Product.EventBroker
{
    /// <summary>
    /// Hosts the engine under the Service Control Manager; every lifecycle failure is written to
    /// the event log and then rethrown so the service controller still sees the failure.
    /// </summary>
    public class EventBrokerService : ServiceBase
    {
        /// <summary>
        /// The Log Entry Source.
        /// This should be kept identical to the installation Log Entry source, otherwise our EVENT_ID mappings will not be recognised by the EventLogViewer correctly.
        /// </summary>
        private const string LogEntrySource = "ELMERIO Event Broker Service";

        /// <summary>
        /// The Elmerio Engine.
        /// </summary>
        private ElmerioEngine _ElmerioEngine;
        /// <summary>
        /// The Assembly Execution Path.
        /// </summary>
        private readonly DirectoryInfo _AssemblyExecutionPath;

        /// <summary>
        /// Constructs an instance of the Windows cored skeletal <see cref="ServiceBase"/> class.
        /// </summary>
        /// <exception cref="ArgumentNullException">Throws when <paramref name="assemblyExecutionPath"/> is null.</exception>
        public EventBrokerService(DirectoryInfo assemblyExecutionPath)
        {
            if (assemblyExecutionPath == null)
            {
                throw new ArgumentNullException("assemblyExecutionPath");
            }
            _AssemblyExecutionPath = assemblyExecutionPath;
            _ElmerioEngine = null;
            // The service name must match the installed service name or the controller will not
            // bind to this instance.
            ServiceName = EventBrokerBranding.Instance.ServiceName;
        }

        /// <summary>
        /// When implemented in a derived class, executes when a Start command is sent to the service by the Service Control Manager (SCM) or when the operating system starts (for a service that starts automatically). Specifies actions to take when the service starts.
        /// </summary>
        /// <param name="args">Data passed by the start command.</param>
        protected override void OnStart(string[] args)
        {
            base.OnStart(args);
            try
            {
                // The engine is assigned before Initialize, so if Initialize or Start throws, the
                // half-built engine is still held and Dispose later stops and disposes it.
                _ElmerioEngine = new EventBrokerServiceEngine(_AssemblyExecutionPath);
                _ElmerioEngine.Initialize();
                _ElmerioEngine.Start();
            }
            catch (ElmerioServerException elmerioServerException)
            {
                LogServerError(elmerioServerException);
                throw;
            }
            catch (Exception e)
            {
                LogGeneralError(e);
                throw;
            }
        }

        /// <summary>
        /// When implemented in a derived class, executes when a Stop command is sent to the service by the Service Control Manager (SCM). Specifies actions to take when a service stops running.
        /// </summary>
        protected override void OnStop()
        {
            try
            {
                // Assumes a successful start; if OnStart never assigned the engine, this throws a
                // null reference that is logged as a general error.
                _ElmerioEngine.Stop();
            }
            catch (ElmerioServerException elmerioServerException)
            {
                LogServerError(elmerioServerException);
                throw;
            }
            catch (Exception e)
            {
                LogGeneralError(e);
                throw;
            }
            finally
            {
                // Runs even when Stop failed, so the engine is always released and cleared;
                // clearing it also keeps Dispose from stopping it a second time.
                _ElmerioEngine.Dispose();
                _ElmerioEngine = null;
                base.OnStop();
            }
        }

        /// <summary>
        /// When implemented in a derived class, executes before the system is shut down. Specifies what should occur immediately prior to the system shutting down.
        /// </summary>
        protected override void OnShutdown()
        {
            // Shutdown only stops the engine and keeps the reference, so Dispose will call Stop
            // again before disposing.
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
            catch (Exception e)
            {
                LogGeneralError(e);
                throw;
            }
        }

        /// <summary>
        /// When implemented in a derived class, executes when the Service Control Manager (SCM) causes the service to pause.  Specifies actions to take when a service pauses.
        /// </summary>
        protected override void OnPause()
        {
            // Pause stops the engine without disposing it, so OnContinue can restart the same
            // instance.
            base.OnPause();
            try
            {
                _ElmerioEngine.Stop();
            }
            catch (ElmerioServerException elmerioServerException)
            {
                LogServerError(elmerioServerException);
                throw;
            }
            catch (Exception e)
            {
                LogGeneralError(e);
                throw;
            }
        }
        /// <summary>
        /// When implemented in a derived class, executes when the Service Control Manager (SCM) causes the service to resume operations after a <see cref="P:System.ServiceProcess.ServiceBase.CanPauseAndContinue"/> of true.  Specifies actions to take when a service resumes normal functioning after being paused.
        /// </summary>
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
            catch (Exception e)
            {
                LogGeneralError(e);
                throw;
            }
        }

        /// <summary>
        /// Errors here are logged but not rethrown, so disposal always reaches the engine's Dispose
        /// even when Stop fails.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            if (disposing)
            {
                if (_ElmerioEngine != null)
                {
                    try
                    {
                        _ElmerioEngine.Stop();
                    }
                    catch (ElmerioServerException elmerioServerException)
                    {
                        LogServerError(elmerioServerException);
                    }
                    catch (Exception e)
                    {
                        LogGeneralError(e);
                    }
                    _ElmerioEngine.Dispose();
                }
            }
        }

        /// <summary>
        /// Logs a Server Error Message.
        /// </summary>
        /// <param name="logEntry">The Log entry.</param>
        private static void LogServerError(ILogEntry logEntry)
        {
            // A new writer is created and disposed for each entry, so logging holds no open handle
            // between failures.
            using (ILogWriter logWriter = new ApplicationWinEventLogWriter())
            {
                logWriter.WriteLogEntry(logEntry);
            }
        }

        /// <summary>
        /// General Error Handler.
        /// </summary>
        /// <param name="error">The handled general error.</param>
        private static void LogGeneralError(Exception error)
        {
            // Uses the fixed source name so entries line up with the source registered at
            // installation.
            var logEntry = new ElmerioGeneralErrorLogEntry(error, LogEntrySource, LoggingLevel.Minimal);
            LogServerError(logEntry);
        }
    }
}
