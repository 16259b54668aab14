namespace ZenmeDor.Web
{
    using System.Web;

    /// <summary>
    /// A site map node keyed by its <see cref="ElmerioSiteNodeAttribute.Key"/>.
    /// </summary>
    public class ElmerioSiteMapNode : SiteMapNode
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ElmerioSiteMapNode"/> class.
        /// </summary>
        public ElmerioSiteMapNode(SiteMapProvider provider, string key)
            : base(provider, key)
        {
        }

        /// <summary>
        /// Gets or sets the controller of the node's action.
        /// </summary>
        public string Controller { get; set; }

        /// <summary>
        /// Gets or sets the node's action.
        /// </summary>
        public string Action { get; set; }

        /// <summary>
        /// Gets or sets the area of the node's controller.
        /// </summary>
        public string Area { get; set; }
    }

    /// <summary>
    /// Makes the nodes of a site map from their attributes.
    /// </summary>
    public abstract class ElmerioSiteMapDynamicTree<TNode, TAttribute>
        where TNode : ElmerioSiteMapNode
        where TAttribute : ElmerioSiteNodeAttribute
    {
        /// <summary>
        /// Makes the node of one attribute.
        /// </summary>
        protected abstract TNode ConstructNode(SiteMapProvider siteMapProvider, TAttribute elmerioSiteNodeAttribute);

        /// <summary>
        /// Makes the node of one attribute.
        /// </summary>
        public TNode CreateNode(SiteMapProvider siteMapProvider, TAttribute attribute)
        {
            return ConstructNode(siteMapProvider, attribute);
        }
    }
}
