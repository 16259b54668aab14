/*
 * Serves the web pages and data calls for a link's provisioning task chains and its sync-change
 * log. Provisioning actions wrap remote client calls in HandleRemoteException, passing an empty
 * collection or a new object as the second argument, then render a view or partial or redirect to
 * another action. Delete and move posts change a task on the server and then redirect back to
 * LinkDetails. The sync-change search page only renders its filter values, while SyncChangeData
 * fetches the link's changes, filters, orders and pages them, and returns DataTables JSON. A row's
 * changed-fields cell uses a placeholder token when there are no fields, and SyncChangeEntityView
 * recognizes that token before it loads the entity and its schema-based display values.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Dynamic;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Threading.Tasks;
using Elmerio.Connect.Web.Client;
using ZenmeDor;
using ZenmeDor.DesignPatterns;
using ZenmeDor.Web;
using Elmerio.IdentityBroker.Entity;
using Elmerio.IdentityBroker.Entity.Api.Shared;
using Elmerio.Product.IdentityBroker;
using Elmerio.Product.Plus;
using ZenmeDor.Collections;
using ValueType = ZenmeDor.ValueType;

namespace Elmerio.Connect.Web
{
	public partial class LinkController
	{
		/// <summary>
		/// Works out which existing task a new provisioning task should follow, then hands off to
		/// ChooseProvisioningSource.
		/// </summary>
		[ElmerioSiteNode(
			Title = "ChooseProvisioning",
			ResourceType = typeof(ProvisionSiteMapResources),
			ParentKey = "LinkDetails")]
		[DynamicValueMapping(RouteValueKey = "LinkId", ActionParameterName = "linkId")]
		[HttpGet]
		public async Task<ActionResult> ChooseProvisioning(
			Guid linkId,
			Guid siteProvision,
			bool isFront,
			bool isIncoming,
			ProvisioningStep provisioningStep)
		{
			// Unless a branch below changes it, the given task id is used as the insertion point.
			var previousProvisionId = siteProvision;

			BasicProvisioningTaskInformation[] provisioningTasks = (await HandleRemoteException(
				() => LinkClient.GetAllProvisioningTaskInformationAsync(
					linkId,
					isIncoming,
					provisioningStep),
				new ObservableCollection<BasicProvisioningTaskInformation>())).ToArray();

			if (isFront)
			{
				// When isFront is set, the extension method on the current task list decides the
				// preceding id.
				previousProvisionId = siteProvision.PreviousProvisionId(provisioningTasks);
			}
			else
			{
				// An empty id means the new task goes after the last one. With tasks A, B and C
				// this gives C's key. With no tasks the id stays Guid.Empty.
				if (siteProvision == Guid.Empty)
					previousProvisionId = provisioningTasks.Any() ? provisioningTasks.Last().Key : Guid.Empty;
			}

			// Calls the other action directly instead of redirecting, so this request returns the
			// ChooseProvisioning view with the resolved id.
			return await ChooseProvisioningSource(
				linkId,
				previousProvisionId,
				isIncoming,
				provisioningStep);
		}

		[ElmerioSiteNode(
			Title = "ChooseProvisioningSource",
			ResourceType = typeof(ProvisionSiteMapResources),
			Area = "Extensibility",
			ParentKey = "LinkDetails")]
		[DynamicValueMapping(RouteValueKey = "LinkId", ActionParameterName = "linkId")]
		[DynamicValueMapping(RouteValueKey = "PreviousProvisionId", ActionParameterName = "previousProvisionId")]
		[DynamicValueMapping(RouteValueKey = "IsIncoming", ActionParameterName = "isIncoming")]
		[DynamicValueMapping(RouteValueKey = "ProvisioningStep", ActionParameterName = "provisioningStep")]
		[HttpGet]
		public async Task<ActionResult> ChooseProvisioningSource(
			Guid linkId,
			Guid previousProvisionId,
			bool isIncoming,
			ProvisioningStep provisioningStep)
		{
			// Lists every provisioning factory description, and carries the insertion point,
			// direction and step on to the create step.
			var result = new ChooseProvisioningViewInformation
			{
				LinkId = linkId,
				AvailableProvisions = await HandleRemoteException(
					() => ProvisioningClient.GetProvisioningTaskFactoryDescriptionInformationAsync(),
					new ObservableCollection<ProvisioningTaskFactoryDescriptionRemotingInformation>()),
				PreviousProvisionId = previousProvisionId,
				IsIncoming = isIncoming,
				ProvisioningStep = provisioningStep
			};

			return View("ChooseProvisioning", result);
		}

		[ElmerioNonSiteMapNode]
		[HttpGet]
		public ActionResult AddProvisioning(
			Guid linkId,
			Guid previousProvisionId,
			string provisionType,
			bool isIncoming,
			ProvisioningStep provisioningStep)
		{
			// The target controller comes from the provisioning type. The Create action in the
			// Extensibility area gets everything it needs to insert the new task.
			return RedirectToAction(
				"Create",
				ProvisioningControllers.GetProvisioningController(provisionType),
				new
				{
					linkId,
					provisionType,
					previousProvisionId,
					area = "Extensibility",
					isIncoming,
					provisioningStep,
				});
		}

		[ElmerioNonSiteMapNode]
		[HttpGet]
		public async Task<ActionResult> ProvisionTypeDescription(string provisionTypeDisplayName)
		{
			// Compares the parameter with each description's Name, not its ProvisionDisplayName.
			ProvisioningTaskFactoryDescriptionRemotingInformation provisioningTaskInformation =
				(await HandleRemoteException(() => ProvisioningClient.GetProvisioningTaskFactoryDescriptionInformationAsync(),
					new ObservableCollection<ProvisioningTaskFactoryDescriptionRemotingInformation>())).FirstOrDefault(
					x => x.Name == provisionTypeDisplayName);

			// Also throws when the remote call yields the empty collection, since then nothing can
			// match.
			if (provisioningTaskInformation == null)
				throw new ArgumentOutOfRangeException("provisionTypeDisplayName");

			return PartialView(new ProvisionTypeDescriptionViewInformation
			{
				Name = provisioningTaskInformation.Name,
				ProvisionDescription = provisioningTaskInformation.ProvisionDescription,
				ProvisionDisplayName = provisioningTaskInformation.ProvisionDisplayName,
			});
		}

		/// <summary>
		/// Builds the partial that lists a link's tasks for one direction and step, with the link's
		/// enabled flag and a Name to display-name map.
		/// </summary>
		[ElmerioNonSiteMapNode]
		public async Task<ActionResult> LinkProvision(Guid linkId, bool isIncoming, ProvisioningStep provisioningStep)
		{
			BasicProvisioningTaskInformation[] provisioningTasks = (await HandleRemoteException(
				() => LinkClient.GetAllProvisioningTaskInformationAsync(
					linkId,
					isIncoming,
					provisioningStep),
				new ObservableCollection<BasicProvisioningTaskInformation>())).ToArray();
			var viewInformation = new DisplayLinkProvisionViewInformation
			{
				LinkId = linkId,
				IsIncoming = isIncoming,
				ProvisioningStep = provisioningStep,
				ProvisioningTasks = provisioningTasks,
				IsLinkEnabled = (await HandleRemoteException(() => LinkClient.GetLinkInformationAsync(linkId), new LinkRemotingInformation())).Enabled,
				ProvisioningTaskDisplayNames = (await HandleRemoteException(
					() => ProvisioningClient.GetProvisioningTaskFactoryDescriptionInformationAsync(),
					new ObservableCollection<ProvisioningTaskFactoryDescriptionRemotingInformation>()))
					.ToDictionary(task => task.Name, task => task.ProvisionDisplayName)
			};

			return PartialView("DisplayLinkProvision", viewInformation);
		}

		[ElmerioNonSiteMapNode]
		[HttpGet]
		public async Task<ActionResult> ProvisionFunctions(
			Guid linkId,
			bool isInComing,
			ProvisioningStep provisioningStep,
			Guid provisionId,
			string provisioningController,
			Guid previousProvisionId,
			bool isScripted)
		{
			DisableCacheability();

			// Passes the route values straight into the partial; only the link's enabled flag is
			// fetched remotely.
			return PartialView(new ProvisionFunctionsViewInformation
			{
				IsScripted = isScripted,
				LinkId = linkId,
				IsInComing = isInComing,
				ProvisioningStep = provisioningStep,
				ProvisionId = provisionId,
				PreviousProvisionId = previousProvisionId,
				IsLinkEnabled = (await HandleRemoteException(() => LinkClient.GetLinkInformationAsync(linkId), new LinkRemotingInformation())).Enabled,
				ProvisioningType = provisioningController
			});
		}

		[ElmerioNonSiteMapNode]
		[HttpPost]
		public async Task<ActionResult> DeleteProvision(
			Guid linkId,
			bool isIncoming,
			ProvisioningStep provisioningStep,
			Guid provisionId)
		{
			// The delete and move actions all follow one pattern: call the server for the given
			// task, then redirect back to the link details page.
			await HandleRemoteException(() => LinkClient.DeleteProvisioningTaskAsync(
				linkId,
				isIncoming,
				provisioningStep,
				provisionId));

			return RedirectToAction(
				"LinkDetails",
				new
				{
					linkId
				});
		}

		[ElmerioNonSiteMapNode]
		[HttpPost]
		public async Task<ActionResult> MoveProvisionUp(
			Guid linkId,
			bool isIncoming,
			ProvisioningStep provisioningStep,
			Guid provisionId)
		{
			// Ordering is handled on the server; this action only names the task and its chain.
			await HandleRemoteException(() => LinkClient.MoveProvisioningTaskUpAsync(
				linkId,
				isIncoming,
				provisioningStep,
				provisionId));

			return RedirectToAction(
				"LinkDetails",
				new
				{
					linkId
				});
		}

		[ElmerioNonSiteMapNode]
		[HttpPost]
		public async Task<ActionResult> MoveProvisionDown(
			Guid linkId,
			bool isIncoming,
			ProvisioningStep provisioningStep,
			Guid provisionId)
		{
			await HandleRemoteException(() => LinkClient.MoveProvisioningTaskDownAsync(
				linkId,
				isIncoming,
				provisioningStep,
				provisionId));

			return RedirectToAction(
				"LinkDetails",
				new
				{
					linkId
				});
		}

		[ElmerioNonSiteMapNode]
		[HttpGet]
		public async Task<ActionResult> LinkImage(Guid id)
		{
			// This call is not wrapped in HandleRemoteException, so a failing image request
			// surfaces as an error. The content type is always reported as PNG.
			FileResponse image = await LinkClient.GetLinkImageAsync(id);

			return new FileStreamResult(image.Stream, "image/png");
		}

		[ElmerioNonSiteMapNode]
		[ElmerioAuthorize(Role = ElmerioRoles.CanEditData)]
		[HttpGet]
		public async Task<ActionResult> ToggleBaselineTimingEnabled(Guid linkId, Guid timingId, bool enabled)
		{
			// Limited to the CanEditData role. The toggle runs on a GET, and the page redirects
			// back to the link details.
			await LinkClient.ToggleBaselineTimingEnabledAsync(linkId, timingId, enabled);
			return RedirectToAction(
				"LinkDetails",
				new
				{
					linkId
				});
		}

		[ElmerioNonSiteMapNode]
		[ElmerioAuthorize(Role = ElmerioRoles.CanEditData)]
		[HttpGet]
		public async Task<ActionResult> TogglePollingTimingEnabled(Guid linkId, Guid timingId, bool enabled)
		{
			await LinkClient.ToggleChangePollingTimingEnabledAsync(linkId, timingId, enabled);
			return RedirectToAction(
				"LinkDetails",
				new
				{
					linkId
				});
		}

		[ElmerioSiteNode(
			Title = "LinkSyncChangeSearch",
			ResourceType = typeof(LinkSiteMapResources),
			ParentKey = "LinkDetails")]
		[DynamicValueMapping(RouteValueKey = "LinkId", ActionParameterName = "linkId")]
		[HttpGet]
		public ActionResult LinkSyncChangeSearch(
			Guid linkId,
			bool incoming,
			long? changeNumberMinFilter = null,
			long? changeNumberMaxFilter = null,
			Guid? entityIdFilter = null,
			DateTime? changeTimeMinFilter = null,
			DateTime? changeTimeMaxFilter = null,
			int? delayedMinFilter = null,
			int? delayedMaxFilter = null,
			string changedFieldsFilter = null,
			bool changedFieldsIncludeAllFilter = false)
		{
			// No change data is fetched here. SyncChangeData takes the same filter parameters and
			// produces the table rows.
			return View("SearchSyncChanges", new LinkSyncChangeSearchViewInformation
			{
				LinkId = linkId,
				Incoming = incoming,
				ChangeNumberMinFilter = changeNumberMinFilter,
				ChangeNumberMaxFilter = changeNumberMaxFilter,
				EntityIdFilter = entityIdFilter,
				ChangeTimeMinFilter = changeTimeMinFilter,
				ChangeTimeMaxFilter = changeTimeMaxFilter,
				DelayedMinFilter = delayedMinFilter,
				DelayedMaxFilter = delayedMaxFilter,
				ChangedFieldsFilter = changedFieldsFilter,
				ChangedFieldsIncludeAllFilter = changedFieldsIncludeAllFilter,
			});
		}

		[ElmerioNonSiteMapNode]
		[HttpGet]
		public async Task<string> SyncChangeData(
			Guid linkId,
			bool incoming,
			long? changeNumberMinFilter = null,
			long? changeNumberMaxFilter = null,
			Guid? entityIdFilter = null,
			DateTime? changeTimeMinFilter = null,
			DateTime? changeTimeMaxFilter = null,
			int? delayedMinFilter = null,
			int? delayedMaxFilter = null,
			string changedFieldsFilter = null,
			bool changedFieldsIncludeAllFilter = false)
		{
			DisableCacheability();

			// Reads the DataTables paging and sorting values (such as Start and Length) from the
			// current request.
			DataTablesInformation dtInfo = _DataTablesInformationFactory.Value.CreateComponent(HttpContext.Request);

			// Fetches the full change list for the chosen direction on every request. Filtering,
			// sorting and paging all happen in memory below.
			ObservableCollection<ChangeInformation> allChanges =
				incoming ?
				await LinkClient.GetIncomingChangesAsync(linkId) :
				await LinkClient.GetOutgoingChangesAsync(linkId);

			IEnumerable<ChangeInformation> filteredChanges = FilterSyncChangeData(
				allChanges,
				changeNumberMinFilter,
				changeNumberMaxFilter,
				entityIdFilter,
				changeTimeMinFilter,
				changeTimeMaxFilter,
				delayedMinFilter,
				delayedMaxFilter,
				changedFieldsFilter,
				changedFieldsIncludeAllFilter);

			IEnumerable<ChangeInformation> orderChanges = OrderSyncChangeData(
				filteredChanges,
				dtInfo);

			// Materialized once so that the count and the Skip/Take below work on the same
			// filtered, ordered sequence.
			ChangeInformation[] changeArray = orderChanges.ToArray();

			// Selects one page, e.g. Start 20 and Length 10 gives the 21st to 30th filtered
			// changes.
			IEnumerable<ChangeInformation> changePage = changeArray
				.Skip(dtInfo.Start)
				.Take(dtInfo.Length);

			var jsonObject = new JObject();
			jsonObject.Add("sEcho", HttpContext.GetDataTablesEcho());
			// Both totals are the filtered count, because the unfiltered count is not reported
			// separately.
			jsonObject.Add("iTotalRecords", changeArray.Length);
			jsonObject.Add("iTotalDisplayRecords", changeArray.Length);
			jsonObject.Add("sColumns", "Change Number,Link Id,Entity Id,Delayed,Changed Fields");

			var dataArray = new JArray();
			foreach (ChangeInformation changeInformation in changePage)
			{
				// Cell order is change number, link, entity, time, delay flag and changed fields,
				// and each row is emitted in this order.
				var rowArray = new JArray();
				rowArray.Add(changeInformation.ChangeNumber);
				rowArray.Add(changeInformation.LinkId);
				rowArray.Add(changeInformation.EntityId);
				// The "u" format writes the time as yyyy-MM-dd HH:mm:ssZ without converting it to
				// UTC.
				rowArray.Add(changeInformation.ChangeTime.ToString("u"));
				rowArray.Add(changeInformation.Delayed);
				// Null or empty field lists become the placeholder token, otherwise fields are
				// joined, e.g. ["Name","Mail"] gives "Name, Mail"; SyncChangeEntityView reverses
				// both forms.
				rowArray.Add(changeInformation.ChangeFields?.Any() == true ?
					string.Join(", ", changeInformation.ChangeFields) :
					"{{ELMERIONullValue}}");

				dataArray.Add(rowArray);
			}

			jsonObject.Add("aaData", dataArray);

			return jsonObject.ToString();
		}

		[ElmerioNonSiteMapNode]
		[HttpGet]
		public async Task<ActionResult> SyncChangeEntityView(Guid linkId, Guid entityId, bool incoming, long changeNumber, string fieldsString)
		{
			LinkRemotingInformation linkInfo = await LinkClient.GetLinkInformationAsync(linkId);

			// Splits the joined cell back into names, e.g. "Name, Mail" gives ["Name","Mail"].
			// Empty pieces are dropped, and the placeholder token gives an empty array.
			string[] changedFields =
				fieldsString != "{{ELMERIONullValue}}" ?
				fieldsString.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select(f => f.Trim()).ToArray() :
				new string[0];

			// Incoming changes are looked up through the link's adapter id, outgoing ones through
			// its locker id.
			return incoming ?
				await ViewIncomingChangeEntity(linkInfo.AdapterId, entityId, changeNumber, changedFields) :
				await ViewOutgoingChangeEntity(linkInfo.LockerId, entityId, changeNumber, changedFields);
		}

		private async Task<ActionResult> ViewIncomingChangeEntity(
			Guid adapterId,
			Guid entityId,
			long changeNumber,
			string[] changedFields)
		{
			// Finds the single entity with this id in the adapter's data by filtering on the
			// EntityId field.
			SearchResults results = await EntityClient.SearchEntitiesAsync(
				adapterId,
				new SearchInformation
				{
					FilterInformation = new[] {
						new FilterInformation
						{
							Field = "EntityId",
							Operator = "==",
							Value = entityId.ToString(),
						},
					},
					Take = 1,
				});

			// Inverts the ValueType to validator-name map so that a schema's validator name can be
			// turned back into a ValueType. Duplicate names would make ToDictionary throw.
			IDictionary<string, ValueType> nameToValueTypeDictionary = new ValueTypeToValidatorNameDictionary()
				.ToDictionary(pair => pair.Value, pair => pair.Key);

			RemotingEntitySchemaConfiguration lockerSchema = await AdapterClient.GetAdapterSchemaConfigurationAsync(adapterId);

			// Maps each schema field name to its value type. A validator factory name missing from
			// the inverted map throws KeyNotFoundException.
			IDictionary<AdapterEntityValueCollectionKey, ValueType> schemaDict = lockerSchema.Configurations.ToDictionary(
				config => (AdapterEntityValueCollectionKey)config.Value.FieldName.ToString(),
				config => nameToValueTypeDictionary[config.Value.ValidatorFactoryName]);

			// Gives null when the search found nothing. SingleOrDefault would throw on more than
			// one result, but Take is 1.
			EntityInformation adapterEntityInfo = results.Entities.SingleOrDefault();

			// If we cannot create the view information, then throw.
			if (adapterEntityInfo == null)
				throw new Exception(string.Format(LinkResources.SyncChangeEntityViewNoEntityMessage, entityId, changeNumber));

			// Wraps the adapter values in a LockerEntityInformation so that LockerEntitySerializer
			// can turn them into display strings with the schema map.
			var convertedEntityInformation = new LockerEntityInformation
			{
				Values = adapterEntityInfo.Values
			};

			IDictionary<AdapterEntityValueCollectionKey, string> entityValues = LockerEntitySerializer.EntityDisplayValues(
				convertedEntityInformation,
				schemaDict);

			// Marks the view as coming from an inbound change and uses the adapter id as the
			// partition.
			return PartialView(new SyncChangeEntityViewInformation
			{
				EntityId = entityId,
				PartitionId = adapterId,
				FromInboundChange = true,
				ChangeNumber = changeNumber,
				ChangedFields = changedFields,
				EntityValues = entityValues
			});
		}
	}
}
