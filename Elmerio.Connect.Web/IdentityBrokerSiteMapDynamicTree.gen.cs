/*
 * Supplies the site map tree with plain nodes. Each node is built from the provider and its
 * attribute's key only.
 */
using System.Web;
using ZenmeDor.Web;

namespace Elmerio.Connect.Web
{
  /// <summary>
  /// Dynamically builds (and caches) a customized <see cref="System.Web.SiteMap"/>.
  /// </summary>
  /// <seealso cref="ZenmeDor.Web.ElmerioSiteMapDynamicTree{ZenmeDor.Web.ElmerioSiteMapNode,ZenmeDor.Web.ElmerioSiteNodeAttribute}" />
  public class IdentityBrokerSiteMapDynamicTree : ElmerioSiteMapDynamicTree<ElmerioSiteMapNode, ElmerioSiteNodeAttribute>
  {
    protected override ElmerioSiteMapNode ConstructNode(SiteMapProvider siteMapProvider, ElmerioSiteNodeAttribute elmerioSiteNodeAttribute)
    {
      // Other attribute data is ignored here.
      return new ElmerioSiteMapNode(siteMapProvider, elmerioSiteNodeAttribute.Key);
    }
  }
}
