namespace ZenmeDor
{
    using System;
    using System.Xml.Linq;

    /// <summary>
    /// This method adapts an <see cref="T:XElement"/> to a name of a plug-in 
    /// by extracting the "name" attribute.
    /// </summary>
    public class XElementAttributeAdapter : IValueAdapter<string, XElement>
    {
        #region Constants

        /// <summary>
        /// This constant stores the name of the name attribute.
        /// </summary>
        public const string NameAttribute = @"name";

        /// <summary>
        /// This constant stores the name of the type attribute.
        /// </summary>
        public const string TypeAttribute = @"type";

        #endregion

        /// <summary>
        /// This holds the attribute whose value Transform returns; it is set once and never null.
        /// </summary>
        private readonly string _NameAttribute;

        /// <summary>
        /// This constructor initializes the new instance.
        /// </summary>
        /// <param name="nameAttribute">This specifies the name of the attribute to be used.</param>
        public XElementAttributeAdapter(string nameAttribute)
        {
            if (nameAttribute == null)
            {
                throw new ArgumentNullException("nameAttribute");
            }

            this._NameAttribute = nameAttribute;
        }

        /// <summary>
        /// This constructor initializes the new instance.
        /// </summary>
        public XElementAttributeAdapter() : this(NameAttribute)
        {
        }

        #region IValueAdapter<string,XElement> Members

        /// <summary>
        /// This method converts the element to a name.
        /// </summary>
        /// <param name="sourceValue">This specifies the value (XElement) to convert.</param>
        /// <returns>This method returns a <see cref="T:System.String"/>
        /// that specifies the value of the "name" attribute.</returns>
        public string Transform(XElement sourceValue)
        {
            // sourceValue must not be null, because Attribute is called on it directly.
            XAttribute attribute = sourceValue.Attribute(this._NameAttribute);
            string nameValue = null;
            // A missing attribute gives null rather than an exception, and an attribute present
            // with empty text gives an empty string.
            if (attribute != null)
            {
                nameValue = attribute.Value;
            }

            return nameValue;
        }
        #endregion
    }
}
