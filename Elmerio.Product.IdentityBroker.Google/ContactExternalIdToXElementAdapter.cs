using System;
using System.Xml.Linq;
using Google.GData.Contacts;
using ZenmeDor;

namespace Elmerio.Product.IdentityBroker
{
    /// <summary>
    /// Writes a contacts external id as the neutral ExternalId element read back by
    /// ContactExternalIdFromXElementFactory.
    /// </summary>
    public class ContactExternalIdToXElementAdapter : IValueAdapter<XElement, ExternalId>
    {
        /// <summary>
        /// Transforms the source value from the T value to the T1 value.
        /// </summary>
        /// <param name="sourceValue">The source value to transform.</param>
        /// <returns>The result value of the transformation.</returns>
        /// <exception cref="System.ArgumentNullException">The parameter <paramref name="sourceValue"/> is null.</exception>
        public XElement Transform(ExternalId sourceValue)
        {
            if (sourceValue == null) throw new ArgumentNullException("sourceValue");

            XElement element = new XElement(CommunicatorConstants.ExternalIdElementName);

            // The attribute names must match those the factory reads, or values are lost on the
            // way back.
            element.AddCheckAttribute(CommunicatorConstants.LabelAttributeName, sourceValue.Label);
            element.AddCheckAttribute(CommunicatorConstants.RelationAttributeName, sourceValue.Relation);
            element.AddCheckAttribute(CommunicatorConstants.ValueAttributeName, sourceValue.Value);

            return element;
        }
    }
}
