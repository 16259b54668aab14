using System.Collections.Generic;
using ZenmeDor;

namespace Elmerio.Product.EventBroker
{
    /// <summary>
    /// The engine that keeps the current alerts raised by the other engines.
    /// </summary>
    public interface IAlertEngine : IEngine, IEngineState, IEngineStatus, IElmerioEnginePlugIn, INotificationSink<IAlertNotification>
    {
        /// <summary>
        /// Gets the alerts currently raised.
        /// </summary>
        IEnumerable<AlertInformation> CurrentAlerts { get; }
    }
}
