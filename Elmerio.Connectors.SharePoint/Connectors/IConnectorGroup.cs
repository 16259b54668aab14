namespace Elmerio.Connectors
{
    /// <summary>
    /// A group of connectors.
    /// </summary>
    public interface IConnectorGroup
    {
        /// <summary>Gets the group name.</summary>
        string Name { get; }
    }
}
