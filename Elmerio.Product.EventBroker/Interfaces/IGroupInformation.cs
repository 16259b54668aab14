namespace Elmerio.Product.EventBroker
{
    /// <summary>
    /// The name, comment and exclusion flag of a group.
    /// </summary>
    public interface IGroupInformation
    {
        /// <summary>
        /// Gets the name.
        /// </summary>
        string Name { get; }

        /// <summary>
        /// Gets the comment.
        /// </summary>
        string Comment { get; }

        /// <summary>
        /// Gets the exclusion group.
        /// </summary>
        bool ExclusionGroup { get; }
    }
}
