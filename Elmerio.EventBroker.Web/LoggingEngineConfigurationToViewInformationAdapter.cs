/*
 * Copies a logging engine configuration into the editable view form, the reverse of the from-view
 * adapter. The form class defined here also carries the validation rule for the days value.
 */
using System;
using ZenmeDor;
using Elmerio.Product.EventBroker;

namespace Elmerio.EventBroker.Web
{
    public class LoggingEngineConfigurationToViewInformationAdapter : IValueAdapter<LoggingEngineConfigurationViewInformation, LoggingEngineConfigurationInformation>
    {
        #region Methods

        public LoggingEngineConfigurationViewInformation Transform(LoggingEngineConfigurationInformation sourceValue)
        {
            if (sourceValue == null)
                throw new ArgumentNullException("sourceValue");

            return new LoggingEngineConfigurationViewInformation
                       {
                           DaysKeepBuiltinLogs = sourceValue.DaysKeepBuiltinLogs,
                           BuiltinLogsFilePrefix = sourceValue.BuiltinLogsFilePrefix
                       };
        }

        #endregion Methods
    }

    /// <summary>
    /// Form model bound from the logging settings view. Both of its properties map one-to-one onto
    /// the configuration.
    /// </summary>
    public class LoggingEngineConfigurationViewInformation
    {
        #region Properties

        /// <summary>
        /// A value that fails ValidPositiveIntegerAttribute is reported with the
        /// LoggingControllerResources message named here.
        /// </summary>
        [ValidPositiveIntegerAttribute(ErrorMessageResourceType = typeof(LoggingControllerResources), ErrorMessageResourceName = "DaysKeepBuiltinLogsPositiveIntegerMessageError")]
        public int DaysKeepBuiltinLogs
        {
            get;
            set;
        }

        public string BuiltinLogsFilePrefix
        {
            get;
            set;
        }

        #endregion Properties
    }
}
