/*
 * Holds the XML names that the configuration factory and the XML adapter share, so reading and
 * writing SQL Server plug-in settings use one element layout.
 */
namespace Elmerio.Product.EventBroker
{
    using System.Xml.Linq;
    using ZenmeDor;

    public class SQLServerAttributeBase : PlugInAttributeBase
    {
        #region Protected, attribute, and element names
        protected static readonly XName SQLServerRootElementName = "SQLServerChanges";

        protected static readonly XName SQLServerAgentIdAttributeName = "agentId";

        /// <summary>
        /// Renaming any of these breaks reading XML that was written under the old names.
        /// </summary>
        protected static readonly XName SQLServerCommandTimeoutAttributeName = "sqlServerCommandTimeout";

        protected static readonly XName SQLServerQueryElementName = "SQLServerQuery";
        #endregion
    }
}
