namespace Elmerio.Product.IdentityBroker
{
    using System;
    using System.Xml.Linq;

    using ZenmeDor;

    /// <summary>
    /// The keys of the fields that hold XML elements.
    /// </summary>
    public static partial class CommunicatorConstants
    {
        /// <summary>
        /// The key of the multi-valued field that holds the XML elements of the given name, one
        /// element a value: the element name made plural, as the access rules ("Acl") are held in
        /// the Acls field.
        /// </summary>
        public static GroupedNameValueCollectionKey GetXmlUri(XName elementName)
        {
            if (elementName == null)
            {
                throw new ArgumentNullException("elementName");
            }

            return new GroupedNameValueCollectionKey(elementName.LocalName + "s");
        }
    }
}
