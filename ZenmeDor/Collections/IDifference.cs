namespace ZenmeDor
{
    /// <summary>
    /// This interface is a key whose value differs between an original and a changed object.
    /// </summary>
    /// <typeparam name="TKey">The type of the key.</typeparam>
    /// <typeparam name="TValue">The type of the values.</typeparam>
    public interface IDifference<out TKey, out TValue>
    {
        /// <summary>
        /// This property returns the key.
        /// </summary>
        TKey Key
        {
            get;
        }

        /// <summary>
        /// This property returns the value in the original object.
        /// </summary>
        TValue OriginalValue
        {
            get;
        }

        /// <summary>
        /// This property returns the value in the changed object.
        /// </summary>
        TValue ChangedValue
        {
            get;
        }
    }
}
