namespace Elmerio.Connect.Web
{
    /// <summary>
    /// An operator of a search on entities of type <typeparamref name="TEntity"/> keyed by <typeparamref name="TKey"/>.
    /// </summary>
    public interface IOperatorEntitySearchUtility<TKey, TEntity, TIEntity> : IDisplayOperatorEntitySearchUtility
    {
    }
}
