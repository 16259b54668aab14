/*
 * These are private helpers behind the link controller's actions. They fetch link, locker and
 * adapter data through the remote clients, shape it into view-information objects and return a
 * view, a partial view or a redirect. Most remote reads go through HandleRemoteException together
 * with an empty or default value of the result type. The filter and timing helpers take delegates
 * from their callers, so one body serves more than one kind of filter or timing. Filter values
 * travel as strings: ToTimeValue, ToDateTimeValue and ToDateValue write them, and the Parse*Filter
 * methods read them back into typed fields.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel.DataAnnotations;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using System.Web.Mvc;

using BoC.Web.Mvc.PrecompiledViews;

using ZenmeDor;
using ZenmeDor.Collections;
using ZenmeDor.Extension;
using ZenmeDor.Exception;
using ZenmeDor.Web;
using ZenmeDor.Web.Authorization;
using ZenmeDor.Web.SiteMap;
using Elmerio.IdentityBroker.ChangeTracking;
using Elmerio.IdentityBroker.ChangeTracking.DeltaPacketHarness;
using Elmerio.IdentityBroker.ChangeTracking.Engine;
using Elmerio.IdentityBroker.Entity;
using Elmerio.IdentityBroker.Schema.Authorization;
using Elmerio.IdentityBroker.Shared;
using Elmerio.Plus.Link.Engine;
using Elmerio.Plus.Link.Interfaces;
using Elmerio.Plus.Locker.Interfaces;
using Elmerio.Product.IdentityBroker;
using Elmerio.Product.Link;
using Elmerio.Product.Plus;
using Elmerio.Plus.Web;
using Elmerio.Product.Web;

namespace Elmerio.Connect.Web
{
    public partial class LinkController
        : PlusControllerBase
    {

        #region ViewOutgoingChangeEntity

        /// <summary>
        /// Looks up one locker entity by id and returns a partial view of its display values for an
        /// outgoing change; changeNumber and changedFields are not used in the lookup and are only
        /// passed to the view and the error message.
        /// </summary>
        private async Task<ActionResult> ViewOutgoingChangeEntity(Guid lockerId, Guid entityId, long changeNumber, string[] changedFields)
        {
            //Entity
            var lockerEntityClient = LockerEntityClient;
            SearchInformation filters = new SearchInformation();

            // A single equality filter on EntityId, with Take set to 1, asks the locker for at
            // most one entity.
            filters.FilterInformation = new[]
            {
                new FilterInformation
                {
                    Field = "EntityId",
                    Operator = "==", 
                    Value = entityId.ToString(),
                }
            };

            filters.Take = 1;

            var entityResult = await lockerEntityClient.SearchEntitiesAsync(lockerId, filters);

            // Inverts the dictionary so it maps validator factory name to value type; ToDictionary
            // throws if two entries share the same value.
            var valueTypeToNameDict = new ValueTypeToValidatorNameDictionary().ToDictionary(pair => pair.Value, pair => pair.Key);
            var schemaObj = await LockerClient.GetLockerSchemaConfigurationAsync(lockerId);

            // Maps each schema field name to its value type through the inverted dictionary; the
            // indexer throws KeyNotFoundException for a validator factory name missing from it,
            // and a repeated field name makes ToDictionary throw.
            var attributeSchemaDict = schemaObj.Configurations
                .ToDictionary(config => (AdapterEntityValueCollectionKey)config.Value.FieldName.ToString(),
                    config => valueTypeToNameDict[config.Value.ValidatorFactoryName]);

            // SingleOrDefault gives null when the search found nothing and throws if it returned
            // more than one entity.
            var lockerEntityInfo = entityResult.Entities.SingleOrDefault();

            if (lockerEntityInfo == null)
            {
                throw new Exception(string.Format(LinkResources.SyncChangeEntityViewNoEntityMessage, entityId, changeNumber));
            }

            // The entity is turned into display values together with the field-to-type map built
            // above.
            var entityValues = LockerEntitySerializer.EntityDisplayValues(lockerEntityInfo, attributeSchemaDict);

            // FromInboundChange is false and PartitionId holds the locker id, which marks this
            // view as the outgoing, locker side of a change.
            return PartialView(new SyncChangeEntityViewInformation
            {
                EntityId = entityId,
                PartitionId = lockerId,
                FromInboundChange = false,
                ChangeNumber = changeNumber,
                ChangedFields = changedFields,
                EntityValues = entityValues,
            });
        }

        #endregion ViewOutgoingChangeEntity

        #region AddOrDeleteManualJoins

        /// <summary>
        /// Builds the manual-joins model with two grids, one for the locker and one for the
        /// adapter, each keeping its own page size, page number, grouping column and sort
        /// direction; parentViewName is both the view rendered and a value stored in the model.
        /// </summary>
        private async Task<ActionResult> AddOrDeleteManualJoins(Guid linkId, string parentViewName, bool fromAdapter,
            //Locker
            int? lockerPageSize, int? lockerPageNumber, string lockerGroupColumn, bool? lockerAscending,
            //Adapter
            int? adapterPageSize, int? adapterPageNumber, string adapterGroupColumn, bool? adapterAscending)
        {
            // The link is read with an empty LinkRemotingInformation as the fallback, and its Key,
            // LockerId and AdapterId feed everything below.
            LinkViewInformation linkViewInformation = (await HandleRemoteException(() => LinkClient.GetLinkInformationAsync(linkId), new LinkRemotingInformation())).ToView();

            //extra information
            var extraInformation = new Dictionary<string, string>
            {
                { ExtraInformationLinkId , linkViewInformation.Key.ToString() }
            };
            // The link key is packed under ExtraInformationLinkId into one string by
            // JoinExtraInformation.
            string extraInformationStr = extraInformation.JoinExtraInformation();

            // The locker grid is scoped to the link's locker id; null paging and sorting arguments
            // stay null in the model.
            DataTableViewInformation lockerDataTable = new DataTableViewInformation()
            {
                PartitionId = linkViewInformation.LockerId,
                PageSize = lockerPageSize,
                PageNumber = lockerPageNumber,
                GroupColumn = lockerGroupColumn,
                Ascending = lockerAscending
            };

            // The adapter grid is scoped to the link's adapter id in the same way.
            DataTableViewInformation adapterDataTable = new DataTableViewInformation()
            {
                PartitionId = linkViewInformation.AdapterId,
                PageSize = adapterPageSize,
                PageNumber = adapterPageNumber,
                GroupColumn = adapterGroupColumn,
                Ascending = adapterAscending
            };

            var viewName = parentViewName ;
            return View(viewName, new ManualJoinsViewInformation()
            {
                FromAdapter = fromAdapter,
                ParentViewName = parentViewName,
                LinkViewInformation = linkViewInformation,
                ExtraInformation = extraInformationStr,
                LockerDataTable = lockerDataTable,
                AdapterDataTable = adapterDataTable,
            });
        }
        #endregion AddOrDeleteManualJoins

        #region Filters

        /// <summary>
        /// Starts a new filter with a fresh FilterId on each call and lets the caller's delegate
        /// fill in the rest; when the delegate leaves no source fields, the user is sent back to
        /// LinkDetails with a message.
        /// </summary>
        private async Task<ActionResult> LinkFiltersAddFilter(Guid linkId, Func<LinkRemotingInformation, CreateOrEditFilterViewInformation, Task> modifyViewInformation)
        {
            DisableCacheability();

            // This call is awaited directly rather than through HandleRemoteException, so any
            // exception it throws reaches the caller.
            var linkInformation = await LinkClient.GetLinkInformationAsync(linkId);

            var viewInformation = new CreateOrEditFilterViewInformation
            {
                LinkId = linkInformation.Key,
                FilterId = Guid.NewGuid(),
            };

            await modifyViewInformation(linkInformation, viewInformation);

            // A null list and an empty list are treated alike.
            if (viewInformation.AvailableSourceFields == null || !viewInformation.AvailableSourceFields.Any())
            {
                TempData["message"] = LinkResources.NoSourceFieldsAvailableMessage;
                return RedirectToAction("LinkDetails", new { linkId });
            }

            return View("CreateOrEditFilter", viewInformation);
        }

        /// <summary>
        /// Opens an existing filter for editing; the caller supplies the list to search
        /// (selectFilters) and the final adjustment of the model, and an id not in that list
        /// redirects to LinksIndex.
        /// </summary>
        private async Task<ActionResult> LinkFiltersEditFilter(Guid linkId,
                Guid filterId,
                Func<LinkRemotingInformation, CreateOrEditFilterViewInformation, Task> modifyViewInformation,
                Func<Task<IEnumerable<FilterRemotingInformation>>> selectFilters
            )
        {
            DisableCacheability();
            var linkInformation = await HandleRemoteException(() => LinkClient.GetLinkInformationAsync(linkId), new LinkRemotingInformation());
            var filter = (await selectFilters()).FirstOrDefault(f => f.Key == filterId);

            if (filter == null)
            {
                return RedirectToAction("LinksIndex");
            }

            var viewInformation = new CreateOrEditFilterViewInformation
            {
                LinkId = linkInformation.Key,
                FilterId = filterId,
                SourceField = filter.Field.ToString(),
                OperatorType = filter.FilterOperatorType,
                FilterValue = filter.FilterValue,
            };

            // The stored string is tried as every typed form, and each parser assigns only on
            // success, so fields whose parse fails keep their defaults; DateValue and
            // DateTimeValue get the same parsed value.
            ParseDateFilter(filter.FilterValue, v => viewInformation.DateValue = v);
            ParseDateFilter(filter.FilterValue, v => viewInformation.DateTimeValue = v);
            ParseTimeSpanFilter(filter.FilterValue, v => viewInformation.TimeSpanValue = v);
            ParseBooleanFilter(filter.FilterValue, v => viewInformation.BooleanValue = v);

            await modifyViewInformation(linkInformation, viewInformation);

            return View("CreateOrEditFilter", viewInformation);
        }

        /// <summary>
        /// Parses with the invariant culture, reads input without a zone as UTC and returns it as
        /// UTC, matching the UTC kind that ToDateTimeValue and ToDateValue set; null or empty input
        /// is skipped.
        /// </summary>
        private static void ParseDateFilter(string filterValue, Action<DateTime> assignValue)
        {
            DateTime val;
            if (!string.IsNullOrEmpty(filterValue) && DateTime.TryParse(filterValue, CultureInfo.InvariantCulture, DateTimeStyles.AssumeUniversal | DateTimeStyles.AdjustToUniversal, out val))
            {
                assignValue(val);
            }
        }

        /// <summary>
        /// Invariant-culture parsing accepts the forms ToTimeValue writes, such as "01:30:00",
        /// "1.02:03:04" and a leading minus sign.
        /// </summary>
        private static void ParseTimeSpanFilter(string filterValue, Action<TimeSpan> assignValue)
        {
            TimeSpan val;
            if (!string.IsNullOrEmpty(filterValue) && TimeSpan.TryParse(filterValue, CultureInfo.InvariantCulture, out val))
            {
                assignValue(val);
            }
        }

        /// <summary>
        /// bool.TryParse accepts "True" or "false" in any letter case; anything else leaves the
        /// field unset.
        /// </summary>
        private static void ParseBooleanFilter(string filterValue, Action<bool> assignValue)
        {
            bool val;
            if (!string.IsNullOrEmpty(filterValue) && bool.TryParse(filterValue, out val))
            {
                assignValue(val);
            }
        }

        /// <summary>
        /// Reads every locker configuration, falling back to an empty collection, and converts each
        /// one to its view form.
        /// </summary>
        private async Task<LockerViewInformation[]> GetAllLockerViewInformations()
        {
            return (await HandleRemoteException(() => LockerClient.GetLockerConfigurationsAsync(), new ObservableCollection<LockerRemotingInformation>())).Select(locker => locker.ToView()).ToArray();
        }

        /// <summary>
        /// Reads every link, falling back to an empty collection, and converts each one to its view
        /// form.
        /// </summary>
        private async Task<LinkViewInformation[]> GetAllLinkViewInformations()
        {
            return (await HandleRemoteException(() => LinkClient.GetAllLinkInformationAsync(), new ObservableCollection<LinkRemotingInformation>())).Select(link => link.ToView()).ToArray();
        }

        /// <summary>
        /// Reads every adapter, falling back to an empty collection, as raw remoting
        /// configurations.
        /// </summary>
        private async Task<AdapterRemotingConfigurationInformation[]> GetAllAdapters()
        {
            return (await HandleRemoteException(() => AdapterClient.GetAllAdaptersAsync(), new ObservableCollection<AdapterRemotingConfigurationInformation>())).ToArray();
        }

        /// <summary>
        /// Custom TimeSpan format strings print no sign, so a negative value is negated first and
        /// the minus sign is added back afterwards. The day part is shown only when there are whole
        /// days: 90 minutes gives "01:30:00", and minus one day, two hours, three minutes and four
        /// seconds gives "-1.02:03:04".
        /// </summary>
        private static string ToTimeValue(TimeSpan timeSpanValue)
        {
            var negative = timeSpanValue < TimeSpan.Zero;

            if (negative)
            {
                timeSpanValue = timeSpanValue.Negate();
            }

            var format = timeSpanValue.Days > 0 ? @"d\.hh\:mm\:ss" : @"hh\:mm\:ss";

            var str = timeSpanValue.ToString(format);

            if (negative)
            {
                str = "-" + str;
            }

            return str;
        }

        /// <summary>
        /// SpecifyKind relabels the value as UTC without shifting its clock time, so the string has
        /// the same digits as the input, written in 24-hour form with no zone marker.
        /// </summary>
        private static string ToDateTimeValue(DateTime dateTimeValue)
        {
            return DateTime.SpecifyKind(dateTimeValue, DateTimeKind.Utc).ToString("yyyy-MM-dd HH:mm:ss");
        }

        /// <summary>
        /// Date-only form; the time of day is dropped.
        /// </summary>
        private static string ToDateValue(DateTime dateValue)
        {
            return DateTime.SpecifyKind(dateValue, DateTimeKind.Utc).ToString("yyyy-MM-dd");
        }

        /// <summary>
        /// Builds the Filters partial from the caller's filters, the ids the link reports as
        /// invalid, and the link's enabled flag; filterViewInformationType tells the view which
        /// kind of filter list it shows.
        /// </summary>
        private async Task<ActionResult> LinkFilter(Guid linkId, IEnumerable<IFilterInformation> filters, FilterViewInformationType filterViewInformationType)
        {
            DisableCacheability();

            var invalidFilters = (await HandleRemoteException(() => LinkClient.GetInvalidFiltersAsync(linkId), new ObservableCollection<Guid>())).ToArray();

            // Select is lazy, so the filters are read only when the view enumerates them.
            var filtersInformation = filters.Select(filter => new FilterViewInformation
            {
                Key = filter.Key,
                Field = filter.Field,
                FilterOperatorType = filter.FilterOperatorType,
                FilterValue = filter.FilterValue,
            });

            var linkInformation = await HandleRemoteException(() => LinkClient.GetLinkInformationAsync(linkId), new LinkRemotingInformation());

            var viewInformation = new FiltersViewInformation
            {
                LinkId = linkId,
                IsLinkEnabled = linkInformation.Enabled,
                FilterViewInformation = filtersInformation,
                FilterType = filterViewInformationType,
                InvalidFilters = invalidFilters,
            };

            return PartialView("Filters", viewInformation);
        }

        #endregion Filters

        #region Links

        private async Task<AdapterRemotingConfigurationInformation> GetLinkAdapterOrDefault(Guid adapterId)
        {
            // Passes the default of the type as the fallback; ConfigureAwait(false) is possible
            // because nothing after the await uses the request context.
            return await HandleRemoteException(() => AdapterClient.GetAdapterAsync(adapterId), default(AdapterRemotingConfigurationInformation)).ConfigureAwait(false);
        }

        private async Task<LockerRemotingInformation> GetLinkLockerOrDefault(Guid lockerId)
        {
            // Same pattern as the adapter lookup, for a locker configuration.
            return await HandleRemoteException(() => LockerClient.GetLockerConfigurationAsync(lockerId), default(LockerRemotingInformation)).ConfigureAwait(false);
        }

        #endregion Links

        #region Synchronization timings

        /// <summary>
        /// Shared body of the timings panel. The caller's delegates supply the last sync result,
        /// the timing list and each timing's next run, and failingMessageType is placed into every
        /// failure template.
        /// </summary>
        private async Task<ActionResult> InnerDisplaySyncTimings(Guid linkId, bool baseline, string failingMessageType, Func<Guid, Task<SyncOperationResult>> getSyncResult, Func<Guid, Task<ObservableCollection<ScheduleTimingInformation>>> getTimings, Func<Guid, Task<DateTime>> getNextRun)
        {
            DisableCacheability();

            var info = await HandleRemoteException(() => LinkClient.GetLinkInformationAsync(linkId), new LinkRemotingInformation());

            // A null result is replaced by an empty SyncOperationResult, so the failure type and
            // messages come from its defaults.
            var failingResult = await getSyncResult(linkId) ?? new SyncOperationResult();
            var failingType = failingResult.FailureResultType;
            string failingMessageWrapper;
            IEnumerable<string> shownFailureMessages;

            // A MultipleRun failure shows its first message as the whole wrapper and lists nothing
            // under it.
            if (failingType == SyncOpFailureResultType.MultipleRun)
            {
                failingMessageWrapper = failingResult.FailureMessages.First();
                shownFailureMessages = Enumerable.Empty<string>();
            }
            else if (failingResult.FailureMessages.Count() == 1)
            {
                failingMessageWrapper = string.Format(LinkResources.SingleFailingSyncTemplate, failingMessageType, failingResult.FailureMessages.Single());
                shownFailureMessages = Enumerable.Empty<string>();
            }
            else if (failingResult.FailureMessages.Count() <= 3)
            {
                // Two or three messages are all listed; zero messages also land here, since 0 <=
                // 3, giving the template a count of 0 and an empty list.
                failingMessageWrapper = string.Format(LinkResources.ManyFailingSyncTemplate, failingMessageType, failingResult.FailureMessages.Count());
                shownFailureMessages = failingResult.FailureMessages;
            }
            else if (failingResult.FailureMessages.Count() > 3)
            {
                // Only the first three are listed and the template gets the hidden count; for
                // example, 5 messages show 3 and report 5 - 3 = 2 more.
                failingMessageWrapper = string.Format(LinkResources.TooManyFailingSyncTemplate, failingMessageType, 3, failingResult.FailureMessages.Count() - 3);
                shownFailureMessages = failingResult.FailureMessages.Take(3);
            }
            else
            {
                failingMessageWrapper = string.Format(LinkResources.SingleFailingSyncTemplate, failingMessageType, "Unknown Error");
                shownFailureMessages = Enumerable.Empty<string>();
            }

            var timings = await getTimings(linkId);
            // Each timing gets a text description from _TimingDisplayAdapter and NextRun as time
            // left from now, which is negative when the next run is already past; DateTime
            // subtraction ignores Kind, so this assumes getNextRun returns UTC.
            var timingsDisplayTasks = timings.Select(async timing =>
            {
                var displayInformation = new LinkTimingDisplayInformation();

                displayInformation.TimingInformation = timing;
                displayInformation.TimingDescription = _TimingDisplayAdapter.Value.Transform(timing);
                displayInformation.NextRun = (await getNextRun(timing.TimingId)) - DateTime.UtcNow;

                return displayInformation;
            });

            // ToArray starts all the next-run lookups, and WhenAll awaits them together while
            // keeping the timings' order in the result.
            var timingsDisplayInformation = await Task.WhenAll(timingsDisplayTasks.ToArray());

            return PartialView("DisplayLinkTimings", new LinkTimingViewInformation
            {
                LinkId = linkId,
                Baseline = baseline,
                Enabled = info.Enabled,
                Timings = timingsDisplayInformation,
                FailingType = failingType,
                FailingMessageWrapper = failingMessageWrapper,
                FailingMessages = shownFailureMessages,
            });
        }

        /// <summary>
        /// Builds an empty timing form. One blank exclusion row is added per requested count, so a
        /// form re-posted with more rows comes back with the same number; a null count gives zero
        /// rows, and null hidden-index arrays become empty.
        /// </summary>
        private ActionResult CreateSynchronizeTiming(Guid linkId, bool baseline, int? currentDatesCount, int? currentDailyCount, int[] hiddenDates = null, int[] hiddenDaily = null)
        {
            var viewInformation = new CreateSynchronizationScheduleViewInformation()
            {
                LinkId = linkId,
                EditMode = false,
                Baseline = baseline,
                CurrentDatesCount = currentDatesCount.GetValueOrDefault(),
                CurrentDailyCount = currentDailyCount.GetValueOrDefault(),
                HiddenDatesTimings = hiddenDates ?? new int[0],
                HiddenDailyTimings = hiddenDaily ?? new int[0]
            };

            if (currentDatesCount != null)
            {
                viewInformation.EachDatesExclusionViewInformation.AddRange(Enumerable.Range(0, currentDatesCount.Value).Select(_ => new DatesExclusionViewInformation()));
            }

            if (currentDailyCount != null)
            {
                viewInformation.EachDailyExclusionViewInformation.AddRange(Enumerable.Range(0, currentDailyCount.Value).Select(_ => new DailyExclusionViewInformation()));
            }

            return View("CreateOrEditSynchronizationTiming", viewInformation);
        }

        /// <summary>
        /// Loads one timing from the baseline or changes schedule and turns it into the form model,
        /// then pads its exclusion lists up to the counts in the request; a null timingId throws
        /// ElmerioCommunicationException.
        /// </summary>
        private async Task<ActionResult> EditSynchronizeTiming(Guid linkId, bool baseline, Guid? timingId, int? currentDatesCount, int? currentDailyCount, int[] hiddenDates = null, int[] hiddenDaily = null)
        {
            if (timingId == null)
            {
                throw new ElmerioCommunicationException(string.Format(LinkResources.EditTimingIdNullErrorTemplate, linkId));
            }

            // The remote call starts here, outside HandleRemoteException, and the lambda below
            // only awaits the task already created.
            var timingTask = baseline ? LinkClient.GetBaselineSynchronizeTimingsAsync(linkId) : LinkClient.GetChangesSynchronizeTimingsAsync(linkId);

            // FirstOrDefault gives the default value when no timing has the id, and that value
            // still goes to the adapter.
            var remotingTiming = (await HandleRemoteException(async () => await timingTask, new ObservableCollection<ScheduleTimingInformation>())).FirstOrDefault(timing => timing.TimingId == timingId.Value);

            var viewInformation = _CreateTimingToWayAdapter.Value.Transform(remotingTiming);

            //we want to preserve the id in both cases
            viewInformation.TimingId = timingId.Value;

            //It is an edit
            viewInformation.EditMode = true;

            viewInformation.LinkId = linkId;
            viewInformation.Baseline = baseline;

            // A count from the request takes priority; without one, it equals the rows already
            // loaded, so nothing is padded.
            viewInformation.CurrentDailyCount = currentDailyCount ?? viewInformation.EachDailyExclusionViewInformation.Count;
            viewInformation.HiddenDailyTimings = hiddenDaily ?? new int[0];

            // For example, 2 loaded rows and a requested count of 4 append 2 blank rows; a
            // requested count below the loaded rows makes this negative, and Enumerable.Range then
            // throws ArgumentOutOfRangeException.
            int extraDaily = viewInformation.CurrentDailyCount - viewInformation.EachDailyExclusionViewInformation.Count;

            viewInformation.EachDailyExclusionViewInformation.AddRange(Enumerable.Range(0, extraDaily).Select(_ => new DailyExclusionViewInformation()));

            // Date exclusions follow the same count and padding rule as daily ones.
            viewInformation.CurrentDatesCount = currentDatesCount ?? viewInformation.EachDatesExclusionViewInformation.Count;
            viewInformation.HiddenDatesTimings = hiddenDates ?? new int[0];

            int extraDates = viewInformation.CurrentDatesCount - viewInformation.EachDatesExclusionViewInformation.Count;

            viewInformation.EachDatesExclusionViewInformation.AddRange(Enumerable.Range(0, extraDates).Select(_ => new DatesExclusionViewInformation()));

            return View("CreateOrEditSynchronizationTiming", viewInformation);
        }

        /// <summary>
        /// Saves a timing form. With a valid model it converts the form to a timing, hands the link
        /// id, the timing and the edit flag to the caller's addUpdateFunc, and redirects to
        /// LinkDetails. An exception puts its message in TempData and the form is shown again, as
        /// it is for an invalid model.
        /// </summary>
        private ActionResult CreateOrEditSynchronizeTiming(CreateSynchronizationScheduleViewInformation incomingViewInformation, Action<Guid, ITiming, bool> addUpdateFunc, int[] hiddenDates = null, int[] hiddenDaily = null)
        {
            if (ModelState.IsValid)
            {
                try
                {
                    var newTiming = _CreateTimingToWayAdapter.Value.Transform(incomingViewInformation);

                    addUpdateFunc(incomingViewInformation.LinkId, newTiming, incomingViewInformation.EditMode);

                    return RedirectToAction("LinkDetails", new { linkId = incomingViewInformation.LinkId });
                }
                catch (Exception e)
                {
                    TempData["message"] = e.Message;
                }
            }

            // The hidden-row indexes are reset from the arguments before the form is shown again,
            // replacing whatever the posted model held.
            incomingViewInformation.HiddenDailyTimings = hiddenDaily ?? new int[0];
            incomingViewInformation.HiddenDatesTimings = hiddenDates ?? new int[0];

            return View("CreateOrEditSynchronizationTiming", incomingViewInformation);
        }

        #endregion Synchronization timings
    }
}
