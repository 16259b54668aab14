/*
 * Builds the detail page for one link: the LinkDetails action fetches the link record, then its
 * incoming and outgoing filters, joins, mappings and provisioning settings, one awaited call after
 * another, and copies each onto the view built from the link. It then looks up the link's adapter
 * and locker by the ids on that view and wraps all three in a LinkDetailViewInformation for
 * rendering. A missing adapter or locker still renders the page but leaves a message in TempData.
 * Any exception instead sends the user back to the links index with the exception text. The
 * remaining classes are plain property bags that views bind to.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Web.Mvc;

using ZenmeDor;
using Elmerio.Product.IdentityBroker;
using Elmerio.Product.Plus;

namespace Elmerio.Connect.Web
{
    public partial class LinkController : PlusControllerBase
    {
        #region Links

        /// <summary>
        /// Each remote call is wrapped in HandleRemoteException together with an empty default of
        /// the matching type. The calls are awaited in sequence, so the order here is also the
        /// order of the round trips.
        /// </summary>
        public async Task<ActionResult> LinkDetails(Guid linkId)
        {
            this.DisableCacheability();

            try
            {
                // Create hierarchical data model.
                var linkRemoting = await HandleRemoteException(() => LinkClient.GetLinkInformationAsync(linkId), new LinkRemotingInformation());
                var view = linkRemoting.ToView();

                var incomingFilters = await HandleRemoteException(() => LinkClient.GetIncomingFiltersAsync(linkId), new ObservableCollection<FilterRemotingInformation>());
                view.IncomingFilters = incomingFilters.ToArray();

                var outgoingFilters = await HandleRemoteException(() => LinkClient.GetOutgoingFiltersAsync(linkId), new ObservableCollection<FilterRemotingInformation>());
                view.OutgoingFilters = outgoingFilters.ToArray();

                var lockerJoins = await HandleRemoteException(() => LinkClient.GetJoinsAsync(linkId), new ObservableCollection<JoinRemotingInformation>());
                view.Joins = lockerJoins.ToArray();

                var lockerMappings = await HandleRemoteException(() => LinkClient.GetMappingsAsync(linkId), new ObservableCollection<MappingRemotingInformation>());
                view.Mappings = lockerMappings.ToArray();

                var provisionConfiguration = await HandleRemoteException(() => LinkClient.GetProvisioningInformationAsync(linkId), ProvisioningRemotingInformation.EmptyConfiguration);
                var provisionInformation = provisionConfiguration;

                // The null-conditional chain turns a missing configuration, or a missing Inbound
                // or Outbound section, into false. This way all four flags are set even when no
                // provisioning data comes back.
                view.IsIncomingProvisionOnSourceCreate = provisionInformation?.Inbound?.ProvisionOnSourceCreate ?? false;
                view.IsIncomingProvisionOnSourceDelete = provisionInformation?.Inbound?.DeprovisionOnSourceDelete ?? false;
                view.IsOutgoingProvisionOnSourceCreate = provisionInformation?.Outbound?.ProvisionOnSourceCreate ?? false;
                view.IsOutgoingProvisionOnSourceDelete = provisionInformation?.Outbound?.DeprovisionOnSourceDelete ?? false;

                var adapterRemoting = await this.GetLinkAdapterOrDefault(view.AdapterId);
                var lockerRemoting = await this.GetLinkLockerOrDefault(view.LockerId);

                // Only one message is stored. When both adapter and locker are missing, the
                // adapter message wins, and in either case the page is still rendered rather than
                // redirected.
                if (adapterRemoting == null)
                    TempData["message"] = string.Format(LinkResources.LinkMissingAdapterErrorMessage, view.AdapterId);
                else if (lockerRemoting == null)
                    TempData["message"] = string.Format(LinkResources.LinkMissingLockerErrorMessage, view.LockerId);

                // AdapterName is null when no adapter was found, but the pair still carries the
                // adapter id taken from the view.
                return View(new LinkDetailViewInformation { LinkViewInformation = view, LockerViewInformation = lockerRemoting, AdapterDetails = new KeyValuePair<Guid, string>(view.AdapterId, adapterRemoting?.AdapterName) });
            }
            catch (Exception exception)
            {
                // Any exception thrown in the block lands here, including one from ToView or the
                // adapter and locker lookups. TempData keeps the message across the redirect so
                // the next request can read it.
                TempData["message"] = exception.Message;
                return RedirectToAction("LinksIndex");
            }
        }

        #endregion
    }

    public class FilterViewInformation
    {
        public Guid Key { get; set; }

        public AdapterEntityValueCollectionKey Field { get; set; }

        public FilterOperatorType FilterOperatorType { get; set; }

        public string FilterValue { get; set; }
    }

    public class LinkTimingViewInformation
    {
        public Guid LinkId { get; set; }

        public bool Baseline { get; set; }

        public SyncOpFailureResultType FailingType { get; set; }

        public string FailingMessageWrapper { get; set; }

        public IEnumerable<string> FailingMessages { get; set; }

        public IEnumerable<LinkTimingDisplayInformation> Timings { get; set; }

        public IDictionary<Guid, Tuple<bool, string>> TimingStates { get; set; }

        public bool Enabled { get; set; }
    }

    public class LockerEntityOriginViewInformation
    {
        public EntityValueOriginRemotingRecord Record { get; set; }
        public int ExploreDepth { get; set; }
        public Guid ParentPartitionId { get; set; }
    }

    public class LockerStatisticsViewInformation
    {
        public Guid LockerId { get; set; }
        public int EntityCount { get; set; }
        /// <summary>
        /// Stays false unless whoever builds the object sets it.
        /// </summary>
        public bool IsInline { get; set; } = false;
    }

    public class PriorityViewInformation
    {
        public bool IsLocker { get; set; }

        public Guid PartitionId { get; set; }

        public IEnumerable<AdapterEntityValueCollectionKey> Fields { get; set; }

        /// <summary>
        /// Priorities and UnsetPriorities have the same shape: each is keyed by field, and each
        /// value is a sequence of id and text pairs.
        /// </summary>
        public IDictionary<AdapterEntityValueCollectionKey, IEnumerable<KeyValuePair<Guid, string>>> Priorities { get; set; }

        public IDictionary<AdapterEntityValueCollectionKey, IEnumerable<KeyValuePair<Guid, string>>> UnsetPriorities { get; set; }
    }

    public class MappingViewInformation
    {
        public Guid Key { get; set; }

        public AdapterEntityValueCollectionKey AdapterField { get; set; }

        public AdapterEntityValueCollectionKey LockerField { get; set; }

        public MappingOperatorType MappingOperatorType { get; set; }
    }

    public class JoinViewInformation
    {
        public Guid Key { get; set; }

        public AdapterEntityValueCollectionKey AdapterField { get; set; }

        public AdapterEntityValueCollectionKey LockerField { get; set; }
    }
}
