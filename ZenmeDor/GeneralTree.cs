namespace ZenmeDor
{
    /// <summary>
    /// A general purpose interface for making trees in container classes that
    /// are subject to a string key.  Defines a basic - general language
    /// of tree management.
    /// </summary>
    public class GeneralTree<TKey, TValue> : GeneralTreeBase<TKey, TValue, IGeneralTreeNode<TKey, TValue>>, IGeneralTree<TKey, TValue>
    {
        /// <summary>
        /// Each node gets this tree as its owner.
        /// </summary>
        protected override IGeneralTreeNode<TKey, TValue> CreateNode()
        {
            return new GeneralTreeNode<TKey, TValue>(this);
        }
    }
}
