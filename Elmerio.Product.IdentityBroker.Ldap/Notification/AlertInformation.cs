using System.Xml.Linq;

namespace Elmerio.Product.IdentityBroker
{
    /// <summary>An alert shown to administrators.</summary>
    public class AlertInformation
    {
        /// <summary>Creates the alert.</summary>
        public AlertInformation(string name, AlertLevel level, XElement extendedAttributes)
        {
            Name = name;
            Level = level;
            ExtendedAttributes = extendedAttributes;
        }

        /// <summary>The name.</summary>
        public string Name { get; private set; }
        /// <summary>The level.</summary>
        public AlertLevel Level { get; private set; }
        /// <summary>The extended attributes.</summary>
        public XElement ExtendedAttributes { get; private set; }
        /// <summary>The text.</summary>
        public string Message { get; set; }
    }
}
