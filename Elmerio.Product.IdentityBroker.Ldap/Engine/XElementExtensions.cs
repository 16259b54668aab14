using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Linq.Expressions;
using System.Xml.Linq;
using ZenmeDor.IO;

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
