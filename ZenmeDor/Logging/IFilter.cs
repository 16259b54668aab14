namespace ZenmeDor
{
    /// <summary>
    /// This interface decides which items pass.
    /// </summary>
    /// <typeparam name="T">The type of the items filtered.</typeparam>
    public interface IFilter<in T>
    {
        /// <summary>
        /// This method returns whether the item passes the filter.
        /// </summary>
        /// <param name="item">The item to test.</param>
        /// <returns>True when the item is included.</returns>
        bool IncludeItem(T item);
    }
}
