/*
 * Holds a serializable alert made of a required name, a severity and an XML element of extra
 * attributes, which defaults to an empty element named by AlertValues. Equality and hashing use
 * the name and the XML content but ignore Severity.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Xml.Linq;

namespace Elmerio.Product.EventBroker
{
    [DataContract]
    public class AlertInformation
    {
        [DataMember]
        public string Name
        { get; set; }

        [DataMember]
        public AlertLevel Severity
        { get; set; }

        [DataMember]
        public XElement ExtendedAttributes
        { get; set; }

        /// <summary>
        /// Supplies an empty Extended element, so callers with no extra attributes still get a
        /// non-null element.
        /// </summary>
        public AlertInformation(string alertName, AlertLevel severity) : this(alertName, severity, new XElement(AlertValues.ExtendedAttributesElementName))
        {
        }

        public AlertInformation(string alertName, AlertLevel severity, XElement extendedAttributes)
        {
            if (alertName == null)
            {
                throw new ArgumentNullException("alertName");
            }
            this.Name = alertName;
            this.Severity = severity;
            this.ExtendedAttributes = extendedAttributes;
        }

        public override bool Equals(Object obj)
        {
            var alert = obj as AlertInformation;
            if (alert == null) { return false; }
            // Compares the attribute trees by their structural hash from XNodeEqualityComparer
            // rather than by reference, and Severity takes no part in the result.
            return Name == alert.Name &&
                EqualityComparer.GetHashCode(this.ExtendedAttributes) ==
                EqualityComparer.GetHashCode(alert.ExtendedAttributes);
        }

        public override int GetHashCode()
        {
            return Name.GetHashCode() ^ EqualityComparer.GetHashCode(ExtendedAttributes);
        }

        private readonly static XNodeEqualityComparer EqualityComparer = new XNodeEqualityComparer();
    }

}
