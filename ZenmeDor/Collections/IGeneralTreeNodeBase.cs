namespace ZenmeDor
{
    using System.Collections.Generic;

    /// <summary>
    /// This interface is a node of a general tree: a dictionary of its child nodes by key, with a
    /// value of its own.
    /// </summary>
    /// <typeparam name="TKey">The type of the key of each level.</typeparam>
    /// <typeparam name="TValue">The type of the values.</typeparam>
    /// <typeparam name="TNode">The type of the nodes.</typeparam>
    public interface IGeneralTreeNodeBase<TKey, TValue, TNode> : IDictionary<TKey, TNode>
        where TNode : IGeneralTreeNodeBase<TKey, TValue, TNode>
    {
        /// <summary>
        /// This property gets or sets the key of the node within its parent.
        /// </summary>
        TKey Key
        {
            get;
            set;
        }

        /// <summary>
        /// This property returns the keys from the root down to this node.
        /// </summary>
        TKey[] KeyPath
        {
            get;
        }

        /// <summary>
        /// This property gets or sets the parent node; the default value for a root node.
        /// </summary>
        TNode Parent
        {
            get;
            set;
        }

        /// <summary>
        /// This property gets or sets the value held by the node.
        /// </summary>
        TValue ObjectValue
        {
            get;
            set;
        }

        /// <summary>
        /// This property returns the depth of the node, 0 for a root node.
        /// </summary>
        int Depth
        {
            get;
        }

        /// <summary>
        /// This property returns a read-only view of the child nodes.
        /// </summary>
        IDictionary<TKey, TNode> Nodes
        {
            get;
        }

        /// <summary>
        /// This method returns the writable dictionary of the child nodes, for the tree's own use.
        /// </summary>
        /// <returns>The child nodes.</returns>
        IDictionary<TKey, TNode> __internalNodes();
    }
}
