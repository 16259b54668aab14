/*
 * Holds the engine-wide scheduler, message service and service directory, each checked against
 * null once at construction. Every CreateComponent call pairs them with the plug-in dictionary it
 * receives and returns a new ElmerioEnginePlugInFactoryInformation.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace ZenmeDor
{
    /// <inheritdoc />
    /// <summary>
    /// </summary>
    public class ElmerioEnginePlugInFactoryInformationFactory : IPlugInFactory<IElmerioEnginePlugInFactoryInformation, IDictionary<IElmerioEnginePlugInKey, IElmerioEnginePlugIn>>
    {
        #region Private Fields
        /// <summary>
        /// </summary>
        private readonly IAsyncNotificationMessageService _messageService;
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
        /// <param name="serviceDirectory"></param>
        public ElmerioEnginePlugInFactoryInformationFactory(IScheduleComposite scheduler, IAsyncNotificationMessageService messageService, DirectoryInfo serviceDirectory)
        {
            // Checking these three values here means each CreateComponent call only adds the
            // dictionary, and the information constructor checks that.
            if (null == scheduler)
            {
                throw new ArgumentNullException(nameof(scheduler));
            }

            if (null == messageService)
            {
                throw new ArgumentNullException(nameof(messageService));
            }

            if (null == serviceDirectory)
            {
                throw new ArgumentNullException(nameof(serviceDirectory));
            }

            _scheduler = scheduler;
            _serviceDirectory = serviceDirectory;
            _messageService = messageService;
        }
        #endregion Public Constructors

        /// <inheritdoc />
        /// <summary>
        /// </summary>
        /// <param name="factoryInformation"></param>
        /// <returns></returns>
        public IElmerioEnginePlugInFactoryInformation CreateComponent(IDictionary<IElmerioEnginePlugInKey, IElmerioEnginePlugIn> factoryInformation)
        {
            // A null dictionary raises ArgumentNullException for plugIns from the information
            // constructor, not from this method.
            return new ElmerioEnginePlugInFactoryInformation(_scheduler, _messageService, factoryInformation, _serviceDirectory);
        }
    }
}
