namespace ZenmeDor
{
    using System.IO;

    /// <summary>
    /// This interface is the information handed to each plug-in factory of the Elmerio engine.
    /// </summary>
    public interface IElmerioEnginePlugInFactoryInformation :
        IDependencyPlugInFactoryInformation<IElmerioEnginePlugInKey, IElmerioEnginePlugIn>
    {
        /// <summary>
        /// This property returns the scheduler shared by the engine's plug-ins.
        /// </summary>
        IScheduleComposite Scheduler
        {
            get;
        }

        /// <summary>
        /// This property returns the message service shared by the engine's plug-ins.
        /// </summary>
        IAsyncNotificationMessageService MessageService
        {
            get;
        }

        /// <summary>
        /// This property returns the directory of the service.
        /// </summary>
        DirectoryInfo ServiceDirectory
        {
            get;
        }
    }
}
