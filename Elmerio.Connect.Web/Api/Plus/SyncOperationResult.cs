namespace Elmerio.Product.Plus
{
    using System;
    using System.Collections.Generic;
    using Elmerio.Product.IdentityBroker;

    /// <summary>
    /// The answer to a synchronisation request (API data contract).
    /// </summary>
    public class SyncOperationResult
    {
        /// <summary>
        /// Gets or sets the FailureResultType.
        /// </summary>
        public SyncOpFailureResultType FailureResultType { get; set; }

        /// <summary>
        /// Gets or sets the FailureMessages.
        /// </summary>
        public string[] FailureMessages { get; set; }
    }
}
