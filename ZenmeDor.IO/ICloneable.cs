namespace ZenmeDor.IO
{
    /// <summary>
    /// An object that can make a copy of itself of type <typeparamref name="T"/>.
    /// </summary>
    /// <typeparam name="T">The type of the copy.</typeparam>
    public interface ICloneable<out T>
    {
        /// <summary>
        /// Creates a copy of this instance.
        /// </summary>
        T Clone();
    }
}
