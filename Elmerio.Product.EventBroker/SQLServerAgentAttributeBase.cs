/*
 * Names for the SQL Server agent's XML: the SQLServerAgent root and its connection string and
 * standard view attributes.
 */
using System.Xml.Linq;

using ZenmeDor;

namespace Elmerio.Product.EventBroker
{
    public class SQLServerAgentAttributeBase : AgentAttributeBase
    {
        protected static readonly XName SQLServerAgentRootName = "SQLServerAgent";
        protected static readonly XName ConnectionStringAttributeName = "connectionString";
        protected static readonly XName UseStandardViewAttributeName = "useStandardView";
    }
}
