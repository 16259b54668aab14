/*
 * Attribute and element names for the FIM agent's XML, shared by its factory and adapter so that
 * both read and write the same attributes.
 */
using System.Xml.Linq;

namespace Elmerio.Product.EventBroker
{
    public class FIMAgentAttributeBase : AgentAttributeBase
    {
        protected readonly XName IsLocalInstanceAttributeName = "isLocalInstance";

        protected const string ServerNameAttributeName = "serverName";
        protected const string UserNameAttributeName = "userName";
        protected const string PasswordAttributeName = "password";

        protected const string FIMAgentRootElementName = "FIMAgent";
        /// <summary>
        /// Despite the Element suffix, the factory and adapter both use this as an attribute of the
        /// FIMAgent element.
        /// </summary>
        protected const string ConnectionStringElementName = "connectionString";
        protected const string SuccessStatusAttributeName = "successStatus";
        protected const string UseStandardViewAttributeName = "useStandardView";
        /// <summary>
        /// The adapter joins the status list with this separator and the factory splits on it,
        /// dropping empty entries.
        /// </summary>
        protected const string SuccessStatusSeparator = ";";
    }
}
