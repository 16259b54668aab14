namespace ZenmeDor
{
    /// <summary>
    /// This interface is a key present in only one of an original and a changed object.
    /// </summary>
    /// <typeparam name="TKey">The type of the key.</typeparam>
    /// <typeparam name="TValue">The type of the value.</typeparam>
    public interface IMissingValueDifference<out TKey, out TValue>
    {
        /// <summary>
        /// This property returns the key.
        /// </summary>
        TKey Key
        {
            get;
        }

        /// <summary>
        /// This property returns the value of the object that has the key.
        /// </summary>
        TValue MissingValue
        {
            get;
        }
    }
}
