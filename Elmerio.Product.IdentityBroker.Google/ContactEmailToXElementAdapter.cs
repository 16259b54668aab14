using System;
using System.Xml.Linq;
using Google.GData.Extensions;
using ZenmeDor;

namespace Elmerio.Product.IdentityBroker
{
    /// <summary>
    /// Provides the ability to transform contact emails to Xml elements.
    /// </summary>
    public class ContactEmailToXElementAdapter : IValueAdapter<XElement, EMail>
    {
        /// <summary>
        /// Holds whether primary emails are removed.
        /// </summary>
        private readonly bool _RemovePrimaryEmail ;
        
        /// <summary>
        /// Instantiates a new instance of the ContactEmailToXElementAdapter class.
        /// </summary>
        /// <param name="removePrimaryEmail">Whether to remove primary emails.</param>
        public ContactEmailToXElementAdapter(bool removePrimaryEmail)
        {
            // Must match the flag passed to ContactEmailFromXElementFactory, or primary emails are
            // dropped one way and kept the other.
            _RemovePrimaryEmail = removePrimaryEmail;
        }

        /// <summary>
        /// Transforms the specified email value to an Xml element.
        /// </summary>
        /// <param name="sourceValue">Email value to transform.</param>
        /// <returns>Returns a new Xml value.</returns>
        public XElement Transform(EMail sourceValue)
        {
            if (sourceValue == null) throw new ArgumentNullException("sourceValue");

            // Primary emails are dropped entirely when removal is on, so a null return is
            // expected.
            if (_RemovePrimaryEmail && sourceValue.Primary) return null;

            XElement element = new XElement(CommunicatorConstants.EmailElementName);

            element.AddCheckAttribute(CommunicatorConstants.AddressAttributeName, sourceValue.Address);
            element.AddCheckAttribute(CommunicatorConstants.HomeAttributeName, sourceValue.Home);
            element.AddCheckAttribute(CommunicatorConstants.LabelAttributeName, sourceValue.Label);
            element.AddCheckAttribute(CommunicatorConstants.OtherAttributeName, sourceValue.Other);
            element.AddCheckAttribute(CommunicatorConstants.RelAttributeName, sourceValue.Rel);
            element.AddCheckAttribute(CommunicatorConstants.WorkAttributeName, sourceValue.Work);
            
            // When removal is on, the primary attribute is left out, since any email written at
            // that point is non-primary.
            if (!_RemovePrimaryEmail)
                element.AddCheckAttribute(CommunicatorConstants.PrimaryAttributeName, sourceValue.Primary);

            return element;
        }
    }
}
