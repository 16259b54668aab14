namespace ZenmeDor
{
    /// <summary>
    /// This interface is a node of a <see cref="IGeneralTree{TKey,TValue}"/>.
    /// </summary>
    /// <typeparam name="TKey">The type of the key of each level.</typeparam>
    /// <typeparam name="TValue">The type of the values.</typeparam>
    public interface IGeneralTreeNode<TKey, TValue> : IGeneralTreeNodeBase<TKey, TValue, IGeneralTreeNode<TKey, TValue>>
    {
    }
}
