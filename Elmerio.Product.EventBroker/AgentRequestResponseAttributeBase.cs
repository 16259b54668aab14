
/*
 * Shared base for the engine and the adapters, holding the XML names they agree on: the root
 * element names for requests and responses, and the attribute that carries the operation name.
 */
namespace Elmerio.Product.EventBroker
{
    public abstract class AgentRequestResponseAttributeBase
    {
        #region constructors

        protected AgentRequestResponseAttributeBase ()
            {
            }

        #endregion constructors

        #region protected fields

        protected static readonly System.Xml.Linq.XName AgentRequestElementName = (System.Xml.Linq.XName)"AgentRequest";
        protected static readonly System.Xml.Linq.XName AgentResponseElementName = (System.Xml.Linq.XName)"AgentResponse";
        protected static readonly System.Xml.Linq.XName RequestNameAttributeName = (System.Xml.Linq.XName)"requestName";

        #endregion protected fields
        }
    }
