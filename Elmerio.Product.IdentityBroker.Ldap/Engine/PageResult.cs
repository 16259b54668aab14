namespace ZenmeDor.Linq
{
    /// <summary>One item of a page with whether more follow.</summary>
    public class PageResult<T>
    {
        /// <summary>Creates the item.</summary>
        public PageResult(T result, bool hasNextPage)
        {
            Result = result;
            HasNextPage = hasNextPage;
        }

        /// <summary>The item.</summary>
        public T Result { get; private set; }

        /// <summary>Whether more items follow.</summary>
        public bool HasNextPage { get; private set; }
    }
}
