using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Web.Mvc;
using ZenmeDor.Web;
using Elmerio.Product.Plus;

namespace Elmerio.Connect.Web
{
  /// <summary>
  /// Plus Controller
  /// </summary>
  public class PlusController : PlusControllerBase
  {
    /// <summary>
    /// Renders the CSS file for the site.
    /// </summary>
    /// <returns>Plus Css</returns>
    [ElmerioNonSiteMapNode]
    public ActionResult PlusCss()
    {
      return PartialView();
    }

    /// <summary>
    /// Renders the JS file for the site.
    /// </summary>
    /// <returns>Plus Js</returns>
    [ElmerioNonSiteMapNode]
    public ActionResult PlusJs()
    {
      return PartialView();
    }

    /// <summary>
    /// Renders the current state of the links.
    /// </summary>
    /// <param name="linksCount">The links count.</param>
    /// <returns>Links</returns>
    [HttpGet]
    [ElmerioNonSiteMapNode]
    public async Task<ActionResult> Links(int? linksCount)
    {
      // Turns off caching so the status panel shows current state each time it is requested.
      DisableCacheability();

      // ToDictionary throws if two links share a key.
      var links = (await PlusControllerBase.LinkClient.GetAllLinkInformationAsync().ConfigureAwait(false))
        .ToDictionary(link => link.Key, link => (ILinkCoreInformation) link);

      var linkStatistics = (await PlusControllerBase.LinkStatisticsClient.GetAllLinkStatisticsAsync().ConfigureAwait(false))
        .ToDictionary(pair => pair.Key, pair => (ILinkStatistics) pair);

      // linksCount is passed on as given, and null is allowed.
      return PartialView(new CurrentLinksStates(linksCount, links, linkStatistics));
    }

    /// <summary>
    /// Renders the current state of the lockers.
    /// </summary>
    /// <param name="lockersCount">The lockers count.</param>
    /// <returns>Lockers</returns>
    [HttpGet]
    [ElmerioNonSiteMapNode]
    public async Task<ActionResult> Lockers(int? lockersCount)
    {
      DisableCacheability();

      // On a remote failure an empty collection is used, so the panel still renders with no
      // lockers. The links action has no such guard.
      var lockers = await HandleRemoteException(() => PlusControllerBase.LockerClient.GetLockerConfigurationsAsync(),
        new ObservableCollection<LockerRemotingInformation>()).ConfigureAwait(false);

      var linkStatistics = await HandleRemoteException(() => PlusControllerBase.LockerStatisticsClient.GetAllLockerStatisticsAsync(),
        new ObservableCollection<LockerStatistics>()).ConfigureAwait(false);

      // Both dictionaries are keyed by the locker key, and a duplicate key throws here.
      return (ActionResult) PartialView(new CurrentLockersStates(lockersCount,
        lockers.ToDictionary(locker => locker.Key, locker => locker),
        linkStatistics.ToDictionary(stat => stat.Key, stat => (ILockerStatistics) stat)));
    }
  }
}
