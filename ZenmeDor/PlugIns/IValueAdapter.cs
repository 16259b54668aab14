namespace ZenmeDor
{
    /// <summary>
    /// This interface converts a value of one type into a value of another type.
    /// </summary>
    /// <typeparam name="TAdapted">The type of the value the adapter produces.</typeparam>
    /// <typeparam name="TBase">The type of the value the adapter takes.</typeparam>
    public interface IValueAdapter<out TAdapted, in TBase>
    {
        /// <summary>
        /// This method transforms the specified source value.
        /// </summary>
        /// <param name="sourceValue">The value to transform.</param>
        /// <returns>The transformed value.</returns>
        TAdapted Transform(TBase sourceValue);
    }
}
