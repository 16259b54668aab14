namespace ZenmeDor
{
    using System;

    /// <summary>
    /// This class converts <see cref="T:System.String"/> fully qualified type name
    /// to an actual <see cref="T:Type"/> structure that represents the appropriate type.
    /// </summary>
    public class StringToTypeAdapter : IValueAdapter<Type, string>
    {
        /// <summary>
        /// This method converts the sourceValue to an actual type.
        /// </summary>
        /// <param name="sourceValue">This specifies the source value to convert.</param>
        /// <returns>This method returns the type of the source value.</returns>
        public Type Transform(string sourceValue)
        {
            // Passing true makes an unresolvable name throw TypeLoadException instead of returning
            // null. A null name throws ArgumentNullException.
            Type type = Type.GetType(sourceValue, true);
            return type;
        }
    }
}
