using ZenmeDor.Web;

namespace Elmerio.Connect.Web
{
  /// <summary>
  /// A custom <see cref="System.Web.SiteMap"/> which contains all UI sitemaps modules for framework and the application.
  /// </summary>
  /// <seealso cref="ZenmeDor.Web.ElmerioSiteMapProvider{ZenmeDor.Web.ElmerioSiteMapNode,ZenmeDor.Web.ElmerioSiteNodeAttribute}" />
  public class IdentityBrokerSiteMapProvider : ElmerioSiteMapProvider<ElmerioSiteMapNode, ElmerioSiteNodeAttribute>
  {
    /// <summary>
    /// One static tree is shared by every provider instance, so the tree and whatever it caches
    /// outlive any single provider.
    /// </summary>
    public static readonly IdentityBrokerSiteMapDynamicTree Tree = new IdentityBrokerSiteMapDynamicTree();

    public IdentityBrokerSiteMapProvider() : base(Tree)
    {
    }
  }
}
