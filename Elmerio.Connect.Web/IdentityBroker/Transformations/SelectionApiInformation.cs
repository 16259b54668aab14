namespace Elmerio.Product.IdentityBroker
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using ZenmeDor;

    /// <summary>
    /// Identity Broker API data contract: which related entity a join transformation chooses.
    /// </summary>
    public class SelectionApiInformation
    {
        /// <summary>Gets or sets the selection type (its factory name).</summary>
        public string SelectionType { get; set; }

        /// <summary>Gets or sets the date selection.</summary>
        public DateRelationalInformation DateSelection { get; set; }

        /// <summary>Gets or sets the priority selection.</summary>
        public PriorityInformation PrioritySelection { get; set; }
    }
}
