/*
 * Builds the logging engine configuration from its view form. It passes the days to keep built-in
 * logs and the log file prefix to the configuration's constructor, in that order.
 */
using System;
using ZenmeDor;
using Elmerio.Product.EventBroker;

namespace Elmerio.EventBroker.Web
{
    public class LoggingEngineConfigurationFromViewInformationAdapter : IValueAdapter<LoggingEngineConfigurationInformation, LoggingEngineConfigurationViewInformation>
    {
        #region Methods

        public LoggingEngineConfigurationInformation Transform(LoggingEngineConfigurationViewInformation sourceValue)
        {
            // A null form throws ArgumentNullException instead of producing a configuration.
            if (sourceValue == null)
                throw new ArgumentNullException("sourceValue");

            return new LoggingEngineConfigurationInformation(sourceValue.DaysKeepBuiltinLogs,
                                                             sourceValue.BuiltinLogsFilePrefix);
        }

        #endregion Methods
    }
}
