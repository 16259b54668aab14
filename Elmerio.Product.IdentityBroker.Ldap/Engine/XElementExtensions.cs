using System.Xml.Linq;

namespace Elmerio.Product.IdentityBroker
{
    /// <summary>XML helpers of the configuration.</summary>
    public static class XElementExtensions
    {
        /// <summary>The declaration every saved document starts with.</summary>
        public static XDeclaration StandardXDeclaration
        {
            get { return new XDeclaration("1.0", "utf-8", "yes"); }
        }

        /// <summary>A new, empty extended-configuration element.</summary>
        public static XElement CreateExtendedElement()
        {
            return new XElement("Extended");
        }
    }
}
