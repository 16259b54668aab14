namespace ZenmeDor
{
    using System.Collections.Generic;

    /// <summary>
    /// This interface is a tree of values keyed by the path of keys from a root.
    /// </summary>
    /// <typeparam name="TKey">The type of the key of each level.</typeparam>
    /// <typeparam name="TValue">The type of the values.</typeparam>
    /// <typeparam name="TNode">The type of the nodes.</typeparam>
    public interface IGeneralTreeBase<TKey, TValue, TNode> : IDictionary<TKey[], TValue>
        where TNode : IGeneralTreeNodeBase<TKey, TValue, TNode>
    {
        /// <summary>
        /// This property returns a read-only view of the root nodes.
        /// </summary>
        IDictionary<TKey, TNode> BaseNodes
        {
            get;
        }

        /// <summary>
        /// This method returns the node at a key path, or the default value.
        /// </summary>
        /// <param name="key">The key path.</param>
        /// <returns>The node.</returns>
        TNode GetNode(TKey[] key);

        /// <summary>
        /// This method returns the deepest node that exists along a key path.
        /// </summary>
        /// <param name="key">The key path.</param>
        /// <returns>The node.</returns>
        TNode NearestNode(TKey[] key);
    }
}
