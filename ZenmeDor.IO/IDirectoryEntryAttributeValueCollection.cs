using ZenmeDor.IO;
using System.Collections;
using System.Collections.Generic;

namespace ZenmeDor.IO
{
    /// <summary>
    /// Values are kept as strings and read by position.
    /// </summary>
    public interface IDirectoryEntryAttributeValueCollection : IEnumerable<string>
    {
        /// <summary>
        /// Read-only by index; change values through the methods below.
        /// </summary>
        string this[int index] { get; }

        /// <summary>
        /// Adds a value to the attribute value collection.
        /// </summary>
        /// <param name="value">The value.</param>
        void AddValue(string value);

        /// <summary>
        /// Adds a range of the values provided.
        /// </summary>
        /// <param name="values">The values.</param>
        void AddValues(IEnumerable<string> values);

        /// <summary>
        /// Updates the existing attributes or inserts the given value if it was not found.
        /// </summary>
        /// <param name="value">The value.</param>
        void SetValue(string value);

        /// <summary>
        /// Updates the existing attributes or inserts the given values where they do not exists.
        /// </summary>
        /// <param name="values">The values.</param>
        void SetValues(IEnumerable<string> values);

        /// <summary>
        /// Removes the value from the attribute value collection.
        /// </summary>
        /// <param name="value">The value.</param>
        void RemoveValue(string value);

        /// <summary>
        /// Deletes all values stored.
        /// </summary>
        void ClearValues();
    }
}
