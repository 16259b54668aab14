namespace Elmerio.Product.IdentityBroker
{
    /// <summary>
    /// A connector as the engine runs it.
    /// </summary>
    public interface IOperationalConnector
    {
        /// <summary>Gets the connector the factory made, under any decorators.</summary>
        IMultiKeyedConnector RootConnector { get; }
    }
}
