/*
 * Serves the admin pages for adapter groups and connector groups: showing a group with its
 * members, creating, editing and deleting a group, and choosing which adapters or connectors
 * belong to it. Each action reaches the remote clients inherited from IdentityBrokerController
 * through HandleRemoteException, and a null result or a non-null error is the signal to redirect
 * or redisplay a form. Factory fields turn fetched groups into form models, and adapter fields
 * turn posted form models back into groups. Create and edit share one form per group kind, and a
 * posted Edit flag decides between the add and the update call.
 */
namespace Elmerio.Connect.Web
{
  using System;
  using System.Collections.Generic;
  using System.Linq;
  using System.Threading.Tasks;
  using System.Web.Mvc;
  using System.Web.Routing;
  using Elmerio.Connect.Web.Extensions;
  using Elmerio.Connect.Web.Extensions.SiteMap;
  using ZenmeDor;
  using ZenmeDor.Web;
  using Elmerio.Product.IdentityBroker;

  /// <summary>
  /// Provides group functionality.
  /// </summary>
  [ElmerioAuthorize(ElmerioRoles.SiteUser)]
  public class GroupController : IdentityBrokerController
  {
    #region Private Constants
    /// <summary>
    /// Key under which the DynamicValueMapping attributes below publish the group id, and which the
    /// constructor's title lookup reads back from its values, so both uses must keep the same
    /// string.
    /// </summary>
    private const string DynamicGroupIdName = "GroupId";
    #endregion

    #region Private Read Only Fields
    /// <summary>
    /// Turns a posted adapter group form model into an AdapterGroup for the add or update call; the
    /// factory field below goes the other way, building the form model from a fetched group.
    /// </summary>
    private readonly IValueAdapter<AdapterGroup, AdapterGroupConfigurationViewInformation> _AdapterGroupAdapter;
    private readonly IPlugInFactory<AdapterGroupConfigurationViewInformation, AdapterGroup> _AdapterGroupFactory;
    /// <summary>
    /// Connector counterpart of the adapter pair above: Transform builds a ConnectorGroup from the
    /// posted form, and the factory builds the form from a fetched group.
    /// </summary>
    private readonly IValueAdapter<ConnectorGroup, ConnectorGroupConfigurationViewInformation> _ConnectorGroupAdapter;
    private readonly IPlugInFactory<ConnectorGroupConfigurationViewInformation, ConnectorGroup> _ConnectorGroupFactory;
    /// <summary>
    /// Redirects back to the adapter or connector index page, used both after a save and as the
    /// fallback whenever a fetch fails.
    /// </summary>
    private readonly Func<ActionResult> _RedirectToAdapters;
    private readonly Func<ActionResult> _RedirectToConnectors;
    #endregion

    #region Constructors
    /// <summary>
    /// Creates a new instance of <see cref="GroupController"/>.
    /// </summary>
    public GroupController()
    {
      _AdapterGroupAdapter = new AdapterGroupConfigurationViewInformationAdapter();
      _AdapterGroupFactory = new AdapterGroupConfigurationViewInformationFactory();

      _ConnectorGroupAdapter = new ConnectorGroupConfigurationViewInformationAdapter();
      _ConnectorGroupFactory = new ConnectorGroupConfigurationViewInformationFactory();

      _RedirectToAdapters = () => RedirectToAction("Index", "Adapter");
      _RedirectToConnectors = () => RedirectToAction("Index", "Connector");

      // Registers the title lookup named by DynamicTitle on ConnectorGroupDetails, so that node's
      // site map title shows the group's name. It reads the GroupId value, parses it with
      // Guid.Parse, which throws on text that is not a Guid, and waits on the remote fetch through
      // Result instead of awaiting it.
      ElmerioSiteMapProvider<ElmerioSiteMapNode, ElmerioSiteNodeAttribute>.AddTitleRetrieval("GroupConnectorGroupDetailsDynamic", (node, attribute, context, values, data, postedData, stringData) =>
      {
        var id = values[DynamicGroupIdName].ToString();
        return ConnectorGroupClient.GetConnectorGroupAsync(Guid.Parse(id)).Result.Name;
      });
    }
    #endregion

    #region Public Action Methods
    /// <summary>
    /// Provides the create adapter group view to users.
    /// </summary>
    /// <returns>The action result.</returns>
    [HttpGet]
    [ElmerioSiteNode("GroupCreateAdapterGroup", typeof(IdentityBrokerSiteMapResources), "AdapterIndex")]
    [ElmerioAuthorize(ElmerioRoles.SiteAdministrator)]
    public ActionResult CreateAdapterGroup()
    {
      // A fresh Guid and empty text fields give a blank form; passing false marks it as a create,
      // so the later POST calls the add method rather than update.
      var adapterGroup = new AdapterGroup(Guid.NewGuid(), string.Empty, string.Empty);

      return InnerCreateOrEditAdapterGroup(adapterGroup, false);
    }

    /// <summary>
    /// Provides the edit adapter view to users.
    /// </summary>
    /// <param name="groupId">The group id.</param>
    /// <returns>The action result.</returns>
    [HttpGet]
    [ElmerioSiteNode("GroupEditAdapterGroup", typeof(IdentityBrokerSiteMapResources), "GroupAdapterGroupDetails")]
    [DynamicValueMapping(DynamicGroupIdName, "groupId", DynamicValueMappingType.Local)]
    [ElmerioAuthorize(ElmerioRoles.SiteAdministrator)]
    public async Task<ActionResult> EditAdapterGroup(Guid groupId)
    {
      // A null result is taken as a failed or missing group and sends the user back to the adapter
      // list instead of showing an empty form.
      var group = await HandleRemoteException(() => AdapterGroupClient.GetAdapterGroupAsync(groupId));

      if (group == null)
        return _RedirectToAdapters();

      return InnerCreateOrEditAdapterGroup(group, true);
    }

    /// <summary>
    /// Provides the create connector view to users.
    /// </summary>
    /// <returns>The action result.</returns>
    [HttpGet]
    [ElmerioSiteNode("GroupCreateConnectorGroup", typeof(IdentityBrokerSiteMapResources), "ConnectorIndex")]
    [ElmerioAuthorize(ElmerioRoles.SiteAdministrator)]
    public ActionResult CreateConnectorGroup()
    {
      // Same as the adapter case, with the extra constructor flag set to false for the blank form
      // and edit set to false so the POST adds.
      var connectorGroup = new ConnectorGroup(Guid.NewGuid(), string.Empty, string.Empty, false);

      return InnerCreateOrEditConnectorGroup(connectorGroup, false);
    }

    /// <summary>
    /// Provides the edit connector view to users.
    /// </summary>
    /// <param name="groupId">The group id.</param>
    /// <returns>The action result.</returns>
    [HttpGet]
    [ElmerioSiteNode("GroupEditConnectorGroup", typeof(IdentityBrokerSiteMapResources), "GroupConnectorGroupDetails")]
    [DynamicValueMapping(DynamicGroupIdName, "groupId", DynamicValueMappingType.Local)]
    [ElmerioAuthorize(ElmerioRoles.SiteAdministrator)]
    public async Task<ActionResult> EditConnectorGroup(Guid groupId)
    {
      // A null result means the group could not be fetched, so the user returns to the connector
      // list.
      var group = await HandleRemoteException(() => ConnectorGroupClient.GetConnectorGroupAsync(groupId));

      if (group == null)
        return _RedirectToConnectors();

      return InnerCreateOrEditConnectorGroup(group, true);
    }

    /// <summary>
    /// Creates or edits adapter group view information.
    /// </summary>
    /// <param name="incomingViewInformation">The adapter group view information being transmitted from the view page.</param>
    /// <returns>The action result.</returns>
    [HttpPost]
    [ElmerioSiteNode("GroupCreateOrEditAdapterGroup", typeof(IdentityBrokerSiteMapResources), "AdapterIndex")]
    [ElmerioAuthorize(ElmerioRoles.SiteAdministrator)]
    [DynamicValueMapping(DynamicGroupIdName, "id", DynamicValueMappingType.Global)]
    public async Task<ActionResult> CreateOrEditAdapterGroup(AdapterGroupConfigurationViewInformation incomingViewInformation)
    {
      // When validation fails no remote call is made, and the form is shown again with the posted
      // values and validation messages.
      if (ModelState.IsValid)
      {
        var adapterGroup = _AdapterGroupAdapter.Transform(incomingViewInformation);

        // Edit comes back from the form that InnerCreateOrEditAdapterGroup set up, choosing update
        // for an existing group and add for a new one; a non-null error keeps the user on the
        // form.
        var error = await HandleRemoteException(() => incomingViewInformation.Edit ? AdapterGroupClient.UpdateAdapterGroupAsync(adapterGroup) : AdapterGroupClient.AddAdapterGroupAsync(adapterGroup));

        if (error == null)
          return _RedirectToAdapters();
      }

      // Reached on invalid input or a failed save, redisplaying the shared form with the posted
      // model so the user's entries are kept.
      return View("CreateOrEditAdapterGroup", incomingViewInformation);
    }

    /// <summary>
    /// Creates or edits connector group view information.
    /// </summary>
    /// <param name="incomingViewInformation">The connector group view information being transmitted from the view page.</param>
    /// <returns>The action result.</returns>
    [HttpPost]
    [ElmerioSiteNode("GroupCreateOrEditConnectorGroup", typeof(IdentityBrokerSiteMapResources), "ConnectorIndex")]
    [DynamicValueMapping(DynamicGroupIdName, "id", DynamicValueMappingType.Global)]
    [ElmerioAuthorize(ElmerioRoles.SiteAdministrator)]
    public async Task<ActionResult> CreateOrEditConnectorGroup(ConnectorGroupConfigurationViewInformation incomingViewInformation)
    {
      if (ModelState.IsValid)
      {
        var connectorGroup = _ConnectorGroupAdapter.Transform(incomingViewInformation);

        // As for adapters, the posted Edit flag picks update or add, and only a null error leaves
        // the form for the connector list.
        var error = await HandleRemoteException(() => incomingViewInformation.Edit ? ConnectorGroupClient.UpdateConnectorGroupAsync(connectorGroup) : ConnectorGroupClient.AddConnectorGroupAsync(connectorGroup));

        if (error == null)
          return _RedirectToConnectors();
      }

      return View("CreateOrEditConnectorGroup", incomingViewInformation);
    }

    /// <summary>
    /// Deletes a adapter group.
    /// </summary>
    /// <param name="groupId">The group id.</param>
    /// <returns>The action result.</returns>
    [HttpPost]
    [ElmerioSiteNode("GroupDeleteAdapterGroup", typeof(IdentityBrokerSiteMapResources), "GroupAdapterGroupDetails")]
    [DynamicValueMapping(DynamicGroupIdName, "groupId", DynamicValueMappingType.Global)]
    [ElmerioAuthorize(ElmerioRoles.SiteRemover)]
    public async Task<ActionResult> DeleteAdapterGroup(Guid groupId)
    {
      // The error result is ignored: the user returns to the adapter list whether or not the
      // removal succeeded.
      await HandleRemoteException(() => AdapterGroupClient.RemoveAdapterGroupAsync(groupId));

      return _RedirectToAdapters();
    }

    /// <summary>
    /// Deletes a connector group.
    /// </summary>
    /// <param name="groupId">The connector group id.</param>
    /// <returns>The action result.</returns>
    [HttpPost]
    [ElmerioSiteNode("GroupDeleteConnectorGroup", typeof(IdentityBrokerSiteMapResources), "GroupConnectorGroupDetails")]
    [DynamicValueMapping(DynamicGroupIdName, "groupId", DynamicValueMappingType.Global)]
    [ElmerioAuthorize(ElmerioRoles.SiteRemover)]
    public async Task<ActionResult> DeleteConnectorGroup(Guid groupId)
    {
      // As with adapter groups, the outcome is not checked and the user always lands on the
      // connector list.
      await HandleRemoteException(() => ConnectorGroupClient.RemoveConnectorGroupAsync(groupId));

      return _RedirectToConnectors();
    }

    /// <summary>
    /// Provides adapter group details to users.
    /// </summary>
    /// <param name="groupId">The group id.</param>
    /// <returns>The action result.</returns>
    [HttpGet]
    [ElmerioSiteNode("GroupAdapterGroupDetails", typeof(IdentityBrokerSiteMapResources), "AdapterIndex")]
    [DynamicValueMapping(DynamicGroupIdName, "groupId", DynamicValueMappingType.Local)]
    public async Task<ActionResult> AdapterGroupDetails(Guid groupId)
    {
      // The page needs both the group and its member list; if either fetch yields null the user is
      // sent back to the adapter list.
      var group = await HandleRemoteException(() => AdapterGroupClient.GetAdapterGroupAsync(groupId));

      if (group == null)
        return _RedirectToAdapters();

      var adaptersInGroup = await HandleRemoteException(() => AdapterClient.GetAllAdaptersInGroupAsync(groupId));

      if (adaptersInGroup == null)
        return _RedirectToAdapters();

      // ToArray materialises the member sequence once for the view, while the group itself is
      // converted to its form model by the factory.
      return View(new AdapterGroupConfigurationViewInformationWithAdapters
      {
        Adapters = adaptersInGroup.ToArray(),
        Configuration = _AdapterGroupFactory.CreateComponent(group)
      });
    }

    /// <summary>
    /// Provides connector group details to users.
    /// </summary>
    /// <param name="groupId">The group id.</param>
    /// <returns>The action result.</returns>
    [HttpGet]
    [ElmerioSiteNode("GroupConnectorGroupDetails", typeof(IdentityBrokerSiteMapResources), "ConnectorIndex", DynamicTitle = "GroupConnectorGroupDetailsDynamic")]
    [DynamicValueMapping(DynamicGroupIdName, "groupId", DynamicValueMappingType.Local)]
    public async Task<ActionResult> ConnectorGroupDetails(Guid groupId)
    {
      var group = await HandleRemoteException(() => ConnectorGroupClient.GetConnectorGroupAsync(groupId));

      if (group == null)
        return _RedirectToConnectors();

      // The members are fetched only after the group itself was found, and a null list also falls
      // back to the connector list.
      var connectorsInGroup = await HandleRemoteException(() => ConnectorClient.GetConnectorsInGroupAsync(groupId));

      if (connectorsInGroup == null)
        return _RedirectToConnectors();

      return View(new ConnectorGroupConfigurationViewInformationWithConnectors
      {
        Connectors = connectorsInGroup.ToArray(),
        Configuration = _ConnectorGroupFactory.CreateComponent(group)
      });
    }

    /// <summary>
    /// Provides the adapter group adapters add or remove view to users.
    /// </summary>
    /// <param name="groupId">The adapter group id.</param>
    /// <returns>The action result.</returns>
    [HttpGet]
    [ElmerioSiteNode("GroupUpdateAdapterGroupAdapters", typeof(IdentityBrokerSiteMapResources), "GroupAdapterGroupDetails")]
    [DynamicValueMapping(DynamicGroupIdName, "groupId", DynamicValueMappingType.Local)]
    [ElmerioAuthorize(ElmerioRoles.SiteAdministrator)]
    public async Task<ActionResult> UpdateAdapterGroupAdapters(Guid groupId)
    {
      // Builds the membership form, which lists every adapter, not only current members, each with
      // its own check state.
      var group = await HandleRemoteException(() => AdapterGroupClient.GetAdapterGroupAsync(groupId));

      if (group == null)
        return _RedirectToAdapters();

      var groupConfiguration = _AdapterGroupFactory.CreateComponent(group);

      var adapters = await HandleRemoteException(() => AdapterClient.GetAllAdaptersAsync());

      if (adapters == null)
        return _RedirectToAdapters();

      var adapterArray = adapters.ToArray();

      // With no adapters there is nothing to choose, so a message is put in TempData for the next
      // request and the user is redirected.
      if (!adapterArray.Any())
      {
        TempData["message"] = AboutControllerResources.NoConfiguredAdaptersMessage;

        return _RedirectToAdapters();
      }

      // One entry per adapter, marked InGroup when the adapter's Groups contain this group id; for
      // adapters A, B and C where only B lists the group, InGroup comes out false, true, false.
      var adaptersInGroup = adapterArray.Select(adapter => new InGroupViewInformation
      {
        Id = adapter.AdapterId,
        InGroup = adapter.Groups.Contains(groupId)
      }).ToList();

      // MemberConfigurations holds the full adapter objects in the same order as MembersInGroup,
      // since both come from adapterArray.
      return View(new AdapterGroupsViewInformation
      {
        MembersInGroup = adaptersInGroup,
        Configuration = groupConfiguration,
        MemberConfigurations = adapterArray
      });
    }

    /// <summary>
    /// Provides the connector group connectors add or remove view to users.
    /// </summary>
    /// <param name="groupId">The connector group id.</param>
    /// <returns>The action result.</returns>
    [HttpGet]
    [ElmerioSiteNode("GroupUpdateConnectorGroupConnectors", typeof(IdentityBrokerSiteMapResources), "GroupConnectorGroupDetails")]
    [DynamicValueMapping(DynamicGroupIdName, "groupId", DynamicValueMappingType.Local)]
    [ElmerioAuthorize(ElmerioRoles.SiteAdministrator)]
    public async Task<ActionResult> UpdateConnectorGroupConnectors(Guid groupId)
    {
      // Same flow as the adapter membership page: group first, then every connector, with a
      // redirect on either null.
      var group = await HandleRemoteException(() => ConnectorGroupClient.GetConnectorGroupAsync(groupId));

      if (group == null)
        return _RedirectToConnectors();

      var groupConfiguration = _ConnectorGroupFactory.CreateComponent(group);

      var connectors = await HandleRemoteException(() => ConnectorClient.GetAllConnectorsAsync());

      if (connectors == null)
        return _RedirectToConnectors();

      var connectorList = connectors.ToList();

      // An empty connector list stores the connector resource message in TempData and leaves the
      // page.
      if (!connectorList.Any())
      {
        TempData["message"] = ConnectorControllerResources.NoConfiguredConnectorsMessage;

        return _RedirectToConnectors();
      }

      // InGroup is true when the connector's ConnectorGroups contain this group id; the Id links
      // each entry to its connector in MemberConfigurations.
      var connectorsInGroup = connectorList.Select(connector => new InGroupViewInformation
      {
        Id = connector.ConnectorId,
        InGroup = connector.ConnectorGroups.Contains(groupId)
      }).ToList();

      return View(new ConnectorGroupsViewInformation
      {
        MembersInGroup = connectorsInGroup,
        Configuration = groupConfiguration,
        MemberConfigurations = connectorList
      });
    }

    /// <summary>
    /// Updates the connector group connectors.
    /// </summary>
    /// <param name="incomingViewInformation">The incoming view information.</param>
    /// <returns>The action result.</returns>
    [HttpPost]
    [ElmerioSiteNode("GroupUpdateConnectorGroupConnectorsPost", typeof(IdentityBrokerSiteMapResources), "GroupConnectorGroupDetails")]
    [DynamicValueMapping(DynamicGroupIdName, "configuration.id", DynamicValueMappingType.Global)]
    [ElmerioAuthorize(ElmerioRoles.SiteAdministrator)]
    public async Task<ActionResult> UpdateConnectorGroupConnectors(ConnectorGroupsViewInformation incomingViewInformation)
    {
      // Every posted entry is sent as an add or a remove, with no check here against current
      // membership, and all calls run concurrently through Task.WhenAll.
      var error = await HandleRemoteException(async () =>
      {
        await Task.WhenAll(incomingViewInformation.MembersInGroup.Select(async connectorInGroup =>
        {
          var connectorGuid = connectorInGroup.Id;
          // The group id is read from the posted Configuration, so the form has to send
          // Configuration.Id back.
          var groupGuid = incomingViewInformation.Configuration.Id;

          if (connectorInGroup.InGroup)
            await ConnectorClient.AddConnectorToGroupAsync(connectorGuid, groupGuid);
          else
            await ConnectorClient.RemoveConnectorFromGroupAsync(connectorGuid, groupGuid);
        }));
      });

      // On a failure the form is redisplayed with the posted model; some calls may already have
      // completed, since they ran concurrently.
      if (error != null)
        return View("UpdateConnectorGroupConnectors", incomingViewInformation);

      return _RedirectToConnectors();
    }

    /// <summary>
    /// Updates the adapter group adapters.
    /// </summary>
    /// <param name="incomingViewInformation">The incoming view information.</param>
    /// <returns>The action result.</returns>
    [HttpPost]
    [ElmerioSiteNode("GroupUpdateAdapterGroupAdaptersPost", typeof(IdentityBrokerSiteMapResources), "GroupAdapterGroupDetails")]
    [DynamicValueMapping(DynamicGroupIdName, "configuration.id", DynamicValueMappingType.Global)]
    [ElmerioAuthorize(ElmerioRoles.SiteAdministrator)]
    public async Task<ActionResult> UpdateAdapterGroupAdapters(AdapterGroupsViewInformation incomingViewInformation)
    {
      // Filled inside the first remote call with the ids of adapters currently in the group, so
      // the second step can send only real changes.
      HashSet<Guid> groupMembers = null;

      var error = await HandleRemoteException(async () =>
      {
        var adaptersInGroup = await AdapterClient.GetAllAdaptersInGroupAsync(incomingViewInformation.Configuration.Id);
        groupMembers = new HashSet<Guid>(adaptersInGroup.Select(i => i.AdapterId));
      });

      // If the current membership cannot be read, nothing is changed and the user goes back to the
      // adapter list.
      if (error != null)
        return _RedirectToAdapters();

      // Sends only differences, concurrently: checked but not a member is added, unchecked and a
      // member is removed, anything else is skipped. With current members {A} and posted A
      // unchecked, B checked, C unchecked, A is removed, B added and C untouched. The error from
      // this step is ignored and the user is redirected either way.
      await HandleRemoteException(async () => await Task.WhenAll(incomingViewInformation.MembersInGroup.Select(async adapterInGroup =>
      {
        var adapterGuid = adapterInGroup.Id;
        var groupGuid = incomingViewInformation.Configuration.Id;

        if (adapterInGroup.InGroup && !groupMembers.Contains(adapterInGroup.Id))
          await AdapterClient.AddAdapterToGroupAsync(adapterGuid, groupGuid);
        else
        if (!adapterInGroup.InGroup && groupMembers.Contains(adapterInGroup.Id))
          await AdapterClient.RemoveAdapterFromGroupAsync(adapterGuid, groupGuid);
      })));

      return _RedirectToAdapters();
    }
    #endregion

    #region Public Child Action Methods
    /// <summary>
    /// Provides connector group functions to users.
    /// </summary>
    /// <param name="groupId">The group id.</param>
    /// <returns>The action result.</returns>
    [HttpGet]
    [HandleErrorPartialView]
    [ElmerioNonSiteMapNode]
    [DynamicValueMapping(DynamicGroupIdName, "groupId", DynamicValueMappingType.Local)]
    public ActionResult ConnectorGroupFunctions(Guid groupId)
    {
      // Renders the connector group function links as a partial view whose model is the group id;
      // the attributes keep it out of the site map and handle errors as a partial view.
      return PartialView(groupId);
    }

    /// <summary>
    /// Provides adapter group functions to users.
    /// </summary>
    /// <param name="groupId">The group id.</param>
    /// <returns>The action result.</returns>
    [HttpGet]
    [HandleErrorPartialView]
    [ElmerioNonSiteMapNode]
    [DynamicValueMapping(DynamicGroupIdName, "groupId", DynamicValueMappingType.Local)]
    public ActionResult AdapterGroupFunctions(Guid groupId)
    {
      // Adapter counterpart of ConnectorGroupFunctions, rendering a partial view with the group id
      // as its model.
      return PartialView(groupId);
    }
    #endregion

    #region Private Methods
    /// <summary>
    /// Shared by the create and edit GET actions: builds the form model from the group and sets
    /// Edit, which the POST action reads later to pick add or update.
    /// </summary>
    private ActionResult InnerCreateOrEditAdapterGroup(AdapterGroup adapterGroup, bool edit)
    {
      var configuration = _AdapterGroupFactory.CreateComponent(adapterGroup);

      configuration.Edit = edit;

      return View("CreateOrEditAdapterGroup", configuration);
    }

    /// <summary>
    /// Connector counterpart of InnerCreateOrEditAdapterGroup; the view name matches the one the
    /// POST action uses when it redisplays the form.
    /// </summary>
    private ActionResult InnerCreateOrEditConnectorGroup(ConnectorGroup connectorGroup, bool edit)
    {
      var configuration = _ConnectorGroupFactory.CreateComponent(connectorGroup);

      configuration.Edit = edit;

      return View("CreateOrEditConnectorGroup", configuration);
    }
    #endregion
  }
}
