/*
 * These actions serve a link's incoming and outgoing filters: the add and edit forms, a partial
 * view that offers operators for one field, the form post that saves a filter, the filter lists,
 * and deletions. Incoming filters draw their fields from the schema of the link's adapter.
 * Outgoing filters draw them from the schema of the link's locker. Any field whose type carries
 * the BinaryLargeObject flag is left out of the choosable fields. The add and edit GET actions
 * pass a callback that fills a CreateOrEditFilterViewInformation. That form posts to
 * LinkFiltersUpdateFilterResult, which saves the filter and redirects to LinkDetails.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Web.Mvc;
using ZenmeDor;
using ZenmeDor.Api;
using ZenmeDor.Collections;
using ZenmeDor.Web;
using ElmerioConfigurationException = ZenmeDor.Web.ElmerioConfigurationException;
using Elmerio.Product.IdentityBroker;
using Elmerio.Product.Locker;
using Elmerio.Product.Plus;
using Elmerio.Product.Plus.Web;
using ValueType = ZenmeDor.ValueType;

namespace Elmerio.Connect.Web
{
  public partial class LinkController: PlusControllerBase
  {
    [HttpGet]
    [ElmerioSiteNode("LinkFiltersAddIncomingFilter", typeof (LinkSiteMapResources), "LinkDetails", Area = "Extensibility")]
    [DynamicValueMapping("LinkId", "linkId", DynamicValueMappingType.WhenChildTreeNodesAreGenerated)]
    public async Task<ActionResult> LinkFiltersAddIncomingFilter(Guid linkId)
    {
      DisableCacheability();
      // The callback receives the loaded link and the view object and marks the view as an add for
      // an incoming filter. The link's adapter is the field source. If no adapter is found,
      // SourceName falls back to AdapterMissingText.
      return await LinkFiltersAddFilter(linkId, async (LinkRemotingInformation link, CreateOrEditFilterViewInformation viewInfo) =>
      {
        viewInfo.IsAdd = true;
        viewInfo.FilterType = FilterViewInformationType.LinkDetailsViewIncomingFilter;
        viewInfo.SourcePartition = link.AdapterId;
        viewInfo.SourceName = (await GetLinkAdapterOrDefault(link.AdapterId))?.AdapterName ?? LinkResources.AdapterMissingText;
        // HasFlag tests for the bit, so a type that combines BinaryLargeObject with other flags is
        // dropped too. Keys become strings so they match the SourceField value posted back.
        viewInfo.AvailableSourceFields = GetAdapterSchemaValueTypeDictionary(link.AdapterId).Where(item => !item.Value.HasFlag(ValueType.BinaryLargeObject)).ToDictionary(item => item.Key.ToString(), item => item.Value);
      });
    }

    [HttpGet]
    [ElmerioSiteNode("LinkFiltersAddOutgoingFilter", typeof (LinkSiteMapResources), "LinkDetails", Area = "Extensibility")]
    [DynamicValueMapping("LinkId", "linkId", DynamicValueMappingType.WhenChildTreeNodesAreGenerated)]
    public async Task<ActionResult> LinkFiltersAddOutgoingFilter(Guid linkId)
    {
      DisableCacheability();
      // This is the outgoing counterpart of the incoming add action. The source is the link's
      // locker, and LockerMissingText is shown when no locker is found.
      return await LinkFiltersAddFilter(linkId, async (LinkRemotingInformation link, CreateOrEditFilterViewInformation viewInfo) =>
      {
        viewInfo.IsAdd = true;
        viewInfo.FilterType = FilterViewInformationType.LinkDetailsViewOutgoingFilter;
        viewInfo.SourcePartition = link.LockerId;
        viewInfo.SourceName = (await GetLinkLockerOrDefault(link.LockerId))?.DisplayName ?? LinkResources.LockerMissingText;
        viewInfo.AvailableSourceFields = GetLockerSchemaValueTypeDictionary(link.LockerId).Where(item => !item.Value.HasFlag(ValueType.BinaryLargeObject)).ToDictionary(item => item.Key.ToString(), item => item.Value);
      });
    }

    [HttpGet]
    [ElmerioSiteNode("LinkFiltersEditIncomingFilter", typeof (LinkSiteMapResources), "LinkDetails", Area = "Extensibility")]
    [DynamicValueMapping("LinkId", "linkId", DynamicValueMappingType.WhenChildTreeNodesAreGenerated)]
    [DynamicValueMapping("FilterId", "filterId", DynamicValueMappingType.WhenChildTreeNodesAreGenerated)]
    public async Task<ActionResult> LinkFiltersEditIncomingFilter(Guid linkId, Guid filterId)
    {
      DisableCacheability();
      // Edit differs from add in two ways: IsAdd is false, and a third delegate loads the link's
      // incoming filters for the edit helper.
      return await LinkFiltersEditFilter(linkId, filterId, async (link, viewInfo) =>
      {
        viewInfo.IsAdd = false;
        viewInfo.FilterType = FilterViewInformationType.LinkDetailsViewIncomingFilter;
        viewInfo.SourcePartition = link.AdapterId;
        viewInfo.SourceName = (await GetLinkAdapterOrDefault(link.AdapterId))?.AdapterName ?? LinkResources.AdapterMissingText;
        viewInfo.AvailableSourceFields = GetAdapterSchemaValueTypeDictionary(link.AdapterId).Where(item => !item.Value.HasFlag(ValueType.BinaryLargeObject)).ToDictionary(item => item.Key.ToString(), item => item.Value);
      }, async () => await LinkClient.GetIncomingFiltersAsync(linkId));
    }

    [HttpGet]
    [ElmerioSiteNode("LinkFiltersEditOutgoingFilter", typeof (LinkSiteMapResources), "LinkDetails", Area = "Extensibility")]
    [DynamicValueMapping("LinkId", "linkId", DynamicValueMappingType.WhenChildTreeNodesAreGenerated)]
    [DynamicValueMapping("FilterId", "filterId", DynamicValueMappingType.WhenChildTreeNodesAreGenerated)]
    public async Task<ActionResult> LinkFiltersEditOutgoingFilter(Guid linkId, Guid filterId)
    {
      DisableCacheability();
      // This is the outgoing counterpart; its loader reads the link's outgoing filters instead.
      return await LinkFiltersEditFilter(linkId, filterId, async (link, viewInfo) =>
      {
        viewInfo.IsAdd = false;
        viewInfo.FilterType = FilterViewInformationType.LinkDetailsViewOutgoingFilter;
        viewInfo.SourcePartition = link.LockerId;
        viewInfo.SourceName = (await GetLinkLockerOrDefault(link.LockerId))?.DisplayName ?? LinkResources.LockerMissingText;
        viewInfo.AvailableSourceFields = GetLockerSchemaValueTypeDictionary(link.LockerId).Where(item => !item.Value.HasFlag(ValueType.BinaryLargeObject)).ToDictionary(item => item.Key.ToString(), item => item.Value);
      }, async () => await LinkClient.GetOutgoingFiltersAsync(linkId));
    }

    [HttpGet]
    [ElmerioNonSiteMapNode]
    public async Task<ActionResult> FilterTypeProvider(string fieldName, Guid linkId, bool isIncomingFilter, Guid? filterId)
    {
      DisableCacheability();

      // A blank LinkRemotingInformation is handed to HandleRemoteException as the second argument,
      // the value to fall back on.
      var link = await HandleRemoteException(() => LinkClient.GetLinkInformationAsync(linkId), new LinkRemotingInformation());

      // The direction flag picks the source partition: the adapter for incoming filters, the
      // locker for outgoing ones.
      var sourcePartitionId = isIncomingFilter
        ? link.AdapterId
        : link.LockerId;

      // With no filterId the editor is for a new filter. The operator is None and the stored value
      // stays empty, so the parsers below all receive an empty string.
      var filterValue = string.Empty;
      FilterOperatorType operatorType;
      if (!filterId.HasValue)
      {
        operatorType = FilterOperatorType.None;
      }
      else
      {
        var filtersTask = isIncomingFilter
          ? LinkClient.GetIncomingFiltersAsync(linkId)
          : LinkClient.GetOutgoingFiltersAsync(linkId);
        var filters = await HandleRemoteException(() => filtersTask, new ObservableCollection<FilterRemotingInformation>());
        // SingleOrDefault throws if two filters share the key. If no filter matches, an
        // ElmerioConfigurationException carries both the link id and the filter id.
        var filter = filters.SingleOrDefault(info => info.Key == filterId.GetValueOrDefault());
        if (filter == null)
          throw new ElmerioConfigurationException(string.Format(LinkResources.FilterUnfound, linkId, filterId.Value));

        operatorType = filter.FilterOperatorType;
        filterValue = filter.FilterValue;
      }

      ValueType fieldType;
      try
      {
        // The two branches produce a string-keyed dictionary, so fieldName can index either one.
        // Adapter keys go through ToString, while locker keys are used as they are. ToDictionary
        // throws on a duplicate key.
        var schemaTypes = isIncomingFilter
          ? (await HandleRemoteException(() => AdapterClient.GetAdapterSchemaTypesAsync(sourcePartitionId), new ObservableCollection<SchemaFieldTypePair>())).ToDictionary(pair => pair.Key.ToString(), pair => pair.Value)
          : (await HandleRemoteException(() => LockerClient.GetLockerSchemaTypesAsync(sourcePartitionId), new ObservableCollection<LockerSchemaTypeValuePair>())).ToDictionary(pair => pair.Key, pair => pair.Value);
        // The indexer throws for a field name that is not in the schema. The catch below turns
        // that, or any other exception in this block, into an empty response body instead of a
        // partial view.
        fieldType = schemaTypes[fieldName];
      }
      catch (Exception)
      {
        return new EmptyResult();
      }

      // Every type with the BinaryLargeObject flag shares that one entry, while other types are
      // looked up exactly. This lookup sits outside the try, so a type with no entry in
      // SupportedFiltersByTypes throws.
      var supportedFilterTypes = fieldType.HasFlag(ValueType.BinaryLargeObject)
        ? SupportedFilters.SupportedFiltersByTypes[ValueType.BinaryLargeObject]
        : SupportedFilters.SupportedFiltersByTypes[fieldType];

      var viewInformation = new FilterTypeProviderViewInformation
      {
        FieldName = fieldName,
        FieldType = fieldType,
        SupportedFilterTypes = supportedFilterTypes,
        SourcePartition = sourcePartitionId,
        IsIncomingFilter = isIncomingFilter,
        OperatorType = operatorType,
        FilterValue = filterValue
      };

      // The same stored string is offered to four parsers, each given a setter for its own view
      // field. This lets the partial view prefill whichever editor suits the field type.
      ParseDateFilter(filterValue, v => viewInformation.DateValue = v);
      ParseDateFilter(filterValue, v => viewInformation.DateTimeValue = v);
      ParseTimeSpanFilter(filterValue, v => viewInformation.TimeSpanValue = v);
      ParseBooleanFilter(filterValue, v => viewInformation.BooleanValue = v);

      return PartialView("FilterTypeProvider", viewInformation);
    }

    [HttpPost]
    [ElmerioSiteNode("LinkFiltersUpdateFilterResult", typeof (LinkSiteMapResources), "LinkDetails", Area = "Extensibility")]
    [DynamicValueMapping("LinkId", "linkId", DynamicValueMappingType.WhenParentTreeNodesAreGenerated)]
    public async Task<ActionResult> LinkFiltersUpdateFilterResult(CreateOrEditFilterViewInformation createOrEditFilterViewInformation)
    {
      // The field list is rebuilt from the posted FilterType and SourcePartition. Any FilterType
      // other than the incoming one reads the locker schema. The list both refills the form on
      // error and gives the type of the chosen field.
      var availableFields = (createOrEditFilterViewInformation.FilterType == FilterViewInformationType.LinkDetailsViewIncomingFilter
        ? GetAdapterSchemaValueTypeDictionary(createOrEditFilterViewInformation.SourcePartition).Where(item => !item.Value.HasFlag(ValueType.BinaryLargeObject)).Select(item => new KeyValuePair<string, ValueType>(item.Key.ToString(), item.Value))
        : GetLockerSchemaValueTypeDictionary(createOrEditFilterViewInformation.SourcePartition).Where(item => !item.Value.HasFlag(ValueType.BinaryLargeObject)).Select(item => new KeyValuePair<string, ValueType>(item.Key.ToString(), item.Value))).ToDictionary(pair => pair.Key, pair => pair.Value);


      // On validation failure, the first FilterValue error, if there is one, goes to
      // TempData["message"]. The form is shown again with its field list restored.
      if (!ModelState.IsValid)
      {
        ModelState modelState;
        if (ModelState.TryGetValue("FilterValue", out modelState) && modelState.Errors.Any())
          TempData["message"] = modelState.Errors.First().ErrorMessage;

        createOrEditFilterViewInformation.AvailableSourceFields = availableFields;
        return View("CreateOrEditFilter", createOrEditFilterViewInformation);
      }

      var userValue = createOrEditFilterViewInformation.OperatorType;
      string filterValue = null;
      // The IsNull and IsNotNull operators take no operand, so their stored value is an empty
      // string.
      if (userValue == FilterOperatorType.IsNull || userValue == FilterOperatorType.IsNotNull)
      {
        filterValue = string.Empty;
      }
      else
      {
        ValueType fieldType;
        // The chosen field's type decides where the value comes from. For example, a DateTime
        // field takes its value from DateTimeValue through ToDateTimeValue, and any typed
        // FilterValue is ignored.
        if (availableFields.TryGetValue(createOrEditFilterViewInformation.SourceField, out fieldType))
        {
          if (fieldType == ValueType.Date)
          {
            filterValue = ToDateValue(createOrEditFilterViewInformation.DateValue);
          }
          else if (fieldType == ValueType.DateTime)
          {
            filterValue = ToDateTimeValue(createOrEditFilterViewInformation.DateTimeValue);
          }
          else if (fieldType == ValueType.TimeSpan)
          {
            filterValue = ToTimeValue(createOrEditFilterViewInformation.TimeSpanValue);
          }
          else if (fieldType == ValueType.Boolean)
          {
            // The Boolean editor's value is stored as its ToString text.
            filterValue = createOrEditFilterViewInformation.BooleanValue.ToString();
          }
        }

        // Fields with another type, an unknown field, or a converter that returns null all fall
        // back to the typed text. Missing text becomes an empty string.
        if (filterValue == null)
        {
          filterValue = createOrEditFilterViewInformation.FilterValue ?? string.Empty;
        }
      }

      // SourceField is cast to AdapterEntityValueCollectionKey for both directions. The filter id
      // is whatever the form posted in FilterId.
      var filter = new FilterRemotingInformation(createOrEditFilterViewInformation.FilterId, (AdapterEntityValueCollectionKey)createOrEditFilterViewInformation.SourceField, userValue, filterValue);
      // The action is chosen by the pair (IsAdd, FilterType); a combination not registered in
      // _AddOrUpdateFilterMethods throws KeyNotFoundException. The write completes before the
      // redirect, and a remote failure is reported on the page redirected to.
      await HandleRemoteException(() => _AddOrUpdateFilterMethods[Tuple.Create(createOrEditFilterViewInformation.IsAdd, createOrEditFilterViewInformation.FilterType)].Invoke(createOrEditFilterViewInformation.LinkId, filter));
      return RedirectToAction("LinkDetails", new { linkId = createOrEditFilterViewInformation.LinkId });
    }

    [HttpGet]
    [ElmerioNonSiteMapNode]
    public async Task<ActionResult> LinkIncomingFilter(Guid linkId)
    {
      DisableCacheability();
      // The link's incoming filters are cast to IFilterInformation. An empty array is the fallback
      // passed to HandleRemoteException. The list is rendered by LinkFilter with the incoming
      // filter type.
      return await LinkFilter(linkId, (await HandleRemoteException(async () => (await LinkClient.GetIncomingFiltersAsync(linkId)).Cast<IFilterInformation>().ToArray(), new IFilterInformation[0])).ToArray(), FilterViewInformationType.LinkDetailsViewIncomingFilter);
    }

    [HttpGet]
    [ElmerioNonSiteMapNode]
    public async Task<ActionResult> LinkOutgoingFilter(Guid linkId)
    {
      DisableCacheability();
      // This is the outgoing counterpart, using GetOutgoingFiltersAsync and the outgoing filter
      // type.
      return await LinkFilter(linkId, (await HandleRemoteException(async () => (await LinkClient.GetOutgoingFiltersAsync(linkId)).Cast<IFilterInformation>().ToArray(), new IFilterInformation[0])).ToArray(), FilterViewInformationType.LinkDetailsViewOutgoingFilter);
    }

    [HttpPost]
    [ElmerioSiteNode("DeleteIncomingFilters", typeof (LinkSiteMapResources), "LinkDetails", Area = "Extensibility")]
    [DynamicValueMapping("LinkId", "linkId", DynamicValueMappingType.WhenParentTreeNodesAreGenerated)]
    public async Task<ActionResult> DeleteIncomingFilters(Guid linkId, IEnumerable<Guid> filterIds)
    {
      // filterIds is enumerated right away; if no ids were posted model binding may leave it null,
      // which is sent as an empty selection.
      await HandleRemoteException(() => LinkClient.DeleteIncomingFiltersAsync(linkId, (filterIds ?? Enumerable.Empty<Guid>()).ToArray()));
      // After the delete call, the user returns to the link's details page.
      return RedirectToAction("LinkDetails", new { linkId });
    }

    [HttpPost]
    [ElmerioSiteNode("DeleteOutgoingFilters", typeof (LinkSiteMapResources), "LinkDetails", Area = "Extensibility")]
    [DynamicValueMapping("LinkId", "linkId", DynamicValueMappingType.WhenParentTreeNodesAreGenerated)]
    public async Task<ActionResult> DeleteOutgoingFilters(Guid linkId, IEnumerable<Guid> filterIds)
    {
      // This is the same bulk delete for outgoing filters, again treating a null filterIds as an
      // empty selection.
      await HandleRemoteException(() => LinkClient.DeleteOutgoingFiltersAsync(linkId, (filterIds ?? Enumerable.Empty<Guid>()).ToArray()));
      return RedirectToAction("LinkDetails", new { linkId });
    }

    [HttpPost]
    [ElmerioSiteNode("DeleteIncomingFilter", typeof (LinkSiteMapResources), "LinkDetails", Area = "Extensibility")]
    [DynamicValueMapping("LinkId", "linkId", DynamicValueMappingType.WhenParentTreeNodesAreGenerated)]
    public async Task<ActionResult> DeleteIncomingFilter(Guid linkId, Guid filterId)
    {
      // A single incoming filter is deleted by its id, and the user is then redirected to the
      // link's details.
      await HandleRemoteException(() => LinkClient.DeleteIncomingFilterAsync(linkId, filterId));
      return RedirectToAction("LinkDetails", new { linkId });
    }

    [HttpPost]
    [ElmerioSiteNode("DeleteOutgoingFilter", typeof (LinkSiteMapResources), "LinkDetails", Area = "Extensibility")]
    [DynamicValueMapping("LinkId", "linkId", DynamicValueMappingType.WhenParentTreeNodesAreGenerated)]
    public async Task<ActionResult> DeleteOutgoingFilter(Guid linkId, Guid filterId)
    {
      // A single outgoing filter is deleted the same way.
      await HandleRemoteException(() => LinkClient.DeleteOutgoingFilterAsync(linkId, filterId));
      return RedirectToAction("LinkDetails", new { linkId });
    }
  }
}
