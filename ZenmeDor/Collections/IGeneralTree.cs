namespace ZenmeDor
{
    /// <summary>
    /// This interface is a general tree of <see cref="IGeneralTreeNode{TKey,TValue}"/> nodes.
    /// </summary>
    /// <typeparam name="TKey">The type of the key of each level.</typeparam>
    /// <typeparam name="TValue">The type of the values.</typeparam>
    public interface IGeneralTree<TKey, TValue> : IGeneralTreeBase<TKey, TValue, IGeneralTreeNode<TKey, TValue>>
    {
    }
}
