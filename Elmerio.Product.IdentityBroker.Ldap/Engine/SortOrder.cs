namespace ZenmeDor.Linq
{
    /// <summary>How a query is ordered before paging.</summary>
    public enum SortOrder
    {
        /// <summary>Already in order.</summary>
        PreSorted,
        /// <summary>By text.</summary>
        Alphabetical,
        /// <summary>By the given order definitions.</summary>
        ExternalOrderBy
    }
}
