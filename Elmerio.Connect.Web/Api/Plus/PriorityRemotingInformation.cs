namespace Elmerio.Product.Plus
{
    using System;
    using System.Collections.Generic;
    using Elmerio.Product.IdentityBroker;

    /// <summary>
    /// The field priorities of a partition (API data contract).
    /// </summary>
    public class PriorityRemotingInformation
    {
        /// <summary>
        /// Gets or sets the FieldPriorities.
        /// </summary>
        public List<PriorityFieldRemotingInformation> FieldPriorities { get; set; }
    }
}
