/*
 * XML names for run profiles: a RunProfiles list of RunProfile elements with name and id
 * attributes. The request adapter and factory reuse RunProfile and id to carry the management
 * agent Guid.
 */
using ZenmeDor;

namespace Elmerio.Product.EventBroker
{
    public static class FIMAgentGetRunProfileForMAResponseAttributes
        {
        public static readonly System.Xml.Linq.XName RunProfileNames = (System.Xml.Linq.XName)"RunProfiles";
        public static readonly System.Xml.Linq.XName RunProfileName = (System.Xml.Linq.XName)"RunProfile";
        public static readonly System.Xml.Linq.XName RunProfileNameAttributeName = (System.Xml.Linq.XName)"name";
        public static readonly System.Xml.Linq.XName RunProfileIdAttributeName = (System.Xml.Linq.XName)"id";
        }
    }
