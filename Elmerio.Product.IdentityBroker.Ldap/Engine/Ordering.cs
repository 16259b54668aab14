namespace ZenmeDor.Linq
{
    /// <summary>Ascending or descending.</summary>
    public enum Ordering
    {
        /// <summary>Ascending.</summary>
        Ascending,
        /// <summary>Descending.</summary>
        Descending
    }
}
