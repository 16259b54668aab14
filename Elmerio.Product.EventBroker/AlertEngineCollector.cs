/*
 * Gives callers a snapshot of an alert engine's current alerts as an array.
 */
using System;
using System.Linq;

namespace Elmerio.Product.EventBroker
{
    public class AlertEngineCollector : IAlertEngineCollector
    {
        private readonly IAlertEngine _AlertEngine;

        public AlertEngineCollector(IAlertEngine alertEngine)
        {
            if (alertEngine == null)
            {
                throw new ArgumentNullException("alertEngine");
            }
            _AlertEngine = alertEngine;
        }

        #region IAlertEngineCollector Members

        public AlertInformation[] GetCurrentAlerts()
        {
            // ToArray copies the live collection, so later notifications do not change the
            // returned array.
            return _AlertEngine.CurrentAlerts.ToArray();
        }

        #endregion
    }

}
