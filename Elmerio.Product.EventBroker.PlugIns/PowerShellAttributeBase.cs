/*
 * Holds the shared XML names, all in no namespace, that the PowerShell factories read and the
 * adapters write, so both sides agree on element and attribute names.
 */
namespace Elmerio.Product.EventBroker
{
    using System.Xml.Linq;

    public class PowerShellAttributeBase : PlugInAttributeBase
    {
        public PowerShellAttributeBase()
        {
        }

        /// <summary>
        /// Root element; the factories look for it as a direct child of the element they are given.
        /// </summary>
        protected static readonly XName ElementName = (XName)"PSChanges";
        protected static readonly XName Path = (XName)"PSPath";
        protected static readonly XName FunctionName = (XName)"PSFunction";
        protected static readonly XName Parameters = (XName)"PSParameters";
        protected static readonly XName Parameter = (XName)"PSParameter";
        protected static readonly XName Key = (XName)"PSKey";
        protected static readonly XName Value = (XName)"PSValue";
    }
}
