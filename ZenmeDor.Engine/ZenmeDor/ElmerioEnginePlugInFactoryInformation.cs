/*
 * Bundles the engine's scheduler, notification message service, service directory and plug-in
 * dictionary into one object for plug-in factories. The constructor rejects a null value for any
 * of the four with an ArgumentNullException that names the parameter. After that, each property
 * returns the reference it was given, so a consumer shares these services with the engine and does
 * not get copies of them.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace ZenmeDor
{
    /// <inheritdoc />
    /// <summary>
    /// </summary>
    public class ElmerioEnginePlugInFactoryInformation : IElmerioEnginePlugInFactoryInformation
    {
        #region Private Fields
        /// <summary>
        /// </summary>
        private readonly IAsyncNotificationMessageService _messageService;
        /// <summary>
        /// </summary>
        private readonly IDictionary<IElmerioEnginePlugInKey, IElmerioEnginePlugIn> _plugIns;
        /// <summary>
        /// </summary>
        private readonly IScheduleComposite _scheduler;
        /// <summary>
        /// </summary>
        private readonly DirectoryInfo _serviceDirectory;
        #endregion Private Fields

        #region Public Constructors
        /// <summary>
        /// </summary>
        /// <param name="scheduler"></param>
        /// <param name="messageService"></param>
        /// <param name="plugIns"></param>
        /// <param name="serviceDirectory"></param>
        public ElmerioEnginePlugInFactoryInformation(IScheduleComposite scheduler, IAsyncNotificationMessageService messageService, IDictionary<IElmerioEnginePlugInKey, IElmerioEnginePlugIn> plugIns, DirectoryInfo serviceDirectory)
        {
            // The checks run in parameter order, so when several arguments are null, the exception
            // names the first of them, scheduler.
            if (null == scheduler)
            {
                throw new ArgumentNullException(nameof(scheduler));
            }

            if (null == messageService)
            {
                throw new ArgumentNullException(nameof(messageService));
            }

            if (null == plugIns)
            {
                throw new ArgumentNullException(nameof(plugIns));
            }

            if (null == serviceDirectory)
            {
                throw new ArgumentNullException(nameof(serviceDirectory));
            }

            // Fields are set only after all four checks pass.
            _scheduler = scheduler;
            _serviceDirectory = serviceDirectory;
            // The dictionary is kept by reference, so entries added to it later can be seen
            // through PlugIns.
            _plugIns = plugIns;
            _messageService = messageService;
        }
        #endregion Public Constructors

        #region Public Properties
        /// <summary>
        /// </summary>
        public IScheduleComposite Scheduler => _scheduler;

        /// <summary>
        /// </summary>
        public IAsyncNotificationMessageService MessageService => _messageService;

        /// <summary>
        /// </summary>
        public DirectoryInfo ServiceDirectory => _serviceDirectory;

        /// <summary>
        /// </summary>
        public IDictionary<IElmerioEnginePlugInKey, IElmerioEnginePlugIn> PlugIns => _plugIns;
        #endregion Public Properties
    }
}
