using System.Collections.Generic;
using ZenmeDor;

namespace Elmerio.Connect.Web
{

    /// <summary>
    ///   Contains all known identifiers.
    /// </summary>
    public class KnownPlugInKeys
    {
        /// <summary>
        ///   Gets or sets the keys for named resource items.
        /// </summary>
        public IEnumerable<ControllerActionIdKey> Keys { get; set; }

        /// <summary>
        ///   Gets or sets the current step name.
        /// </summary>
        public string CurrentStepId { get; set; }
    }
}
