namespace ZenmeDor
{
    using System.Xml;

    /// <summary>
    /// This interface writes one element of a collection to XML and reads it back.
    /// </summary>
    /// <typeparam name="T">The type of the elements.</typeparam>
    public interface ICollectionElementSerializer<T>
    {
        /// <summary>
        /// This method writes an element.
        /// </summary>
        /// <param name="objectToSerialize">The element.</param>
        /// <param name="writer">The writer.</param>
        void Serialize(T objectToSerialize, XmlWriter writer);

        /// <summary>
        /// This method reads an element.
        /// </summary>
        /// <param name="reader">The reader.</param>
        /// <returns>The element.</returns>
        T Deserialize(XmlReader reader);
    }
}
