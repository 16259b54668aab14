/*
 * View model for one transformation, whose extended configuration is kept under an XML element
 * named Extended and edited as text through ExtendedConfigurationString.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Web.Mvc;

using System.Xml.Linq;

using ZenmeDor;
using Elmerio.Product.IdentityBroker;

namespace Elmerio.Connect.Web
{
    public class TransformationViewInformation
    {
        private static readonly XName ExtendedElementName = "Extended";

        private XElement _ExtendedConfiguration;

        #region Public Properties

        public string Type { get; set; }

        public Guid Id { get; set; }

        public string PreviousTransformationId { get; set; }

        public Guid ContainingAdapterId { get; set; }

        public string DisplayName { get; set; }

        public string Description { get; set; }

        [AllowHtml]
        [DataType(DataType.Html)]
        public string ExtendedConfigurationString
        {
            get
            {
                // Before any assignment the element is null and this returns an empty string;
                // otherwise it returns the XML text followed by five newlines.
                return ExtendedConfiguration == null ? string.Empty : ExtendedConfiguration + string.Format("{0}{0}{0}{0}{0}", Environment.NewLine);
            }
            set
            {
                // XElement.Parse throws XmlException on malformed text, while null is passed on
                // and the ExtendedConfiguration setter turns it into an empty Extended element.
                ExtendedConfiguration = value == null ? null : XElement.Parse(value);
            }
        }

        [AllowHtml]
        [DataType(DataType.Html)]
        public XElement ExtendedConfiguration
        {
            get
            {
                return _ExtendedConfiguration;
            }

            set
            {
                // An element already named Extended is stored as is, and any other element is
                // wrapped, so <Script/> becomes <Extended><Script/></Extended>.
                _ExtendedConfiguration = value == null ? new XElement(ExtendedElementName) : value.Name.Equals(ExtendedElementName) ? value : new XElement(ExtendedElementName, value);
            }
        }

        #endregion
    }
}
