/*
 * Carries an adapter's identifier with its scripted, enabled and inhibited flags for a view.
 */
using System;

namespace Elmerio.Connect.Web
{
    public class AdapterFunctionsViewInformation
    {
        public Guid AdapterId { get; set; }
        public bool IsScripted { get; set; }
        public bool Enabled { get; set; }
        public bool Inhibited { get; set; }
    }
}
