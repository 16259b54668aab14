/*
 * Holds a connector's timing entries, identifier, enabled flag and timing type for display on its
 * timing view.
 */
using System;
using System.Collections.Generic;
using Elmerio.Product.IdentityBroker;

namespace Elmerio.Connect.Web
{
    public class ConnectorTimingViewInformation
    {
        public IEnumerable<TimingDisplayInformation> Timings { get; set; }
        
        public Guid ConnectorId { get; set; }

        public bool Enabled { get; set; }

        public ConnectorTimingType TimingType { get; set; }
    }
}
