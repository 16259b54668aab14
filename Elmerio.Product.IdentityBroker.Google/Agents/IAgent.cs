namespace Elmerio.Product.IdentityBroker
{
    using System;

    /// <summary>
    /// An agent: the connection to one outside system that connectors use to do their jobs.
    /// </summary>
    public interface IAgent : IEquatable<IAgent>
    {
        /// <summary>
        /// Makes one light call to the outside system; throws when it cannot be reached.
        /// </summary>
        void TestConnection();
    }
}
