namespace ZenmeDor
{
    using System;

    /// <summary>
    /// This class holds extension methods for strings.
    /// </summary>
    public static class StringExtensions
    {
        /// <summary>
        /// This method converts a name or number to a value of an enumeration, ignoring case.
        /// </summary>
        /// <typeparam name="T">The type of the enumeration.</typeparam>
        /// <param name="value">The name or number to convert.</param>
        /// <returns>The value of the enumeration.</returns>
        /// <exception cref="ArgumentException">Thrown when the value is null, empty or names no
        /// member of the enumeration.</exception>
        public static T ConvertToEnum<T>(this string value) where T : struct
        {
            if (value == null)
            {
                throw new ArgumentNullException("value");
            }

            return (T)Enum.Parse(typeof(T), value.Trim(), true);
        }

        /// <summary>
        /// This method converts a name or number to a value of an enumeration, ignoring case, and
        /// gives the default value when it does not convert.
        /// </summary>
        /// <typeparam name="T">The type of the enumeration.</typeparam>
        /// <param name="value">The name or number to convert.</param>
        /// <param name="defaultValue">The value returned when the conversion fails.</param>
        /// <returns>The value of the enumeration, or <paramref name="defaultValue"/>.</returns>
        public static T ConvertToEnum<T>(this string value, T defaultValue) where T : struct
        {
            T result;
            if (value == null || !Enum.TryParse(value.Trim(), true, out result))
            {
                result = defaultValue;
            }

            return result;
        }

        /// <summary>
        /// This method removes a prefix from a string once, when the string starts with it.
        /// </summary>
        /// <param name="value">The string.</param>
        /// <param name="trimString">The prefix to remove.</param>
        /// <returns>The string without the prefix.</returns>
        public static string TrimStart(this string value, string trimString)
        {
            if (value == null)
            {
                throw new ArgumentNullException("value");
            }

            if (!string.IsNullOrEmpty(trimString) && value.StartsWith(trimString, StringComparison.Ordinal))
            {
                value = value.Substring(trimString.Length);
            }

            return value;
        }

        /// <summary>
        /// This method removes a suffix from a string once, when the string ends with it.
        /// </summary>
        /// <param name="value">The string.</param>
        /// <param name="trimString">The suffix to remove.</param>
        /// <returns>The string without the suffix.</returns>
        public static string TrimEnd(this string value, string trimString)
        {
            if (value == null)
            {
                throw new ArgumentNullException("value");
            }

            if (!string.IsNullOrEmpty(trimString) && value.EndsWith(trimString, StringComparison.Ordinal))
            {
                value = value.Substring(0, value.Length - trimString.Length);
            }

            return value;
        }
    }
}
