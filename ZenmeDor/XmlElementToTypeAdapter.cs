namespace ZenmeDor
{
    using System;
    using System.Xml.Linq;

    /// <summary>
    /// This class adapts an <see cref="T:XmlElement"/> into a type that spanns the element's "type" attribute.
    /// </summary>
    public class XmlElementToTypeAdapter : IValueAdapter<Type, XElement>
    {
        #region Fields

        /// <summary>
        /// This field stores the chain adapter used to convert from an element to a type.
        /// </summary>
        private readonly IValueAdapter<Type, XElement> _ChainAdapter;

        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// This constructor initializes a new instance.
        /// </summary>
        public XmlElementToTypeAdapter()
        {
            IValueAdapter<Type, string> stringToTypeAdapter = new StringToTypeAdapter();

            // The element's "type" attribute is read instead of "name", so a plugin element's type
            // string drives the type lookup.
            IValueAdapter<string, XElement> elementToStringAdapter = new XElementAttributeAdapter(XElementAttributeAdapter.TypeAttribute);

            // The chain reads the attribute string first and then resolves it to a Type. A missing
            // attribute therefore gives a null name, which makes Type.GetType throw.
            this._ChainAdapter = new ChainValueAdapter<Type, string, XElement>(stringToTypeAdapter, elementToStringAdapter);
        }

        #endregion

        #region Implemented Interfaces

        #region IValueAdapter<Type,XElement>

        /// <summary>
        /// This method converts the element into a type spanning a string generated from the element's
        /// type attribute.
        /// </summary>
        /// <param name="sourceValue">This specifies the element to read to element's attribute from.</param>
        /// <returns>This method returns the type generated from the string in the element's attribute.</returns>
        public Type Transform(XElement sourceValue)
        {
            return this._ChainAdapter.Transform(sourceValue);
        }
        #endregion

        #endregion
    }
}
