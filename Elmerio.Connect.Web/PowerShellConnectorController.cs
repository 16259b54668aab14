/*
 * Serves the MVC pages for a PowerShell connector, whose behaviour is defined by a set of script
 * fields and a polling type. Create lets the base controller build the page, then fills the view
 * model in ViewInformation with default script templates. Edit fetches the stored connector and
 * copies its Extended scripts into that view model through the base Populate, Display copies the
 * same fields into a new view model, and CreateOrEdit copies the posted fields into a
 * PowerShellConnectorExtendedInformation for the base ConnectorCreateOrEdit to save. The same
 * eleven fields are mapped in each of these four places, so adding a field means updating all of
 * them.
 */
namespace Elmerio.Connect.Web
{
    #region Namespaces

    using System.ComponentModel.DataAnnotations;
    using System.Diagnostics.CodeAnalysis;
    using System.Threading.Tasks;
    using System.Web;
    using System.Web.Mvc;
    using Elmerio.Connect.Web.Extensions.SiteMap;
    using ZenmeDor;
using ZenmeDor.Web;
    using Elmerio.IdentityBroker.Connector;
    using Elmerio.Product.IdentityBroker;

    #endregion

    /// <summary>
    /// Represents a power shell connector controller.
    /// </summary>
    [ElmerioPluginController(IdentityBrokerModuleInformation.ModuleName)]
    public class PowerShellConnectorController : ConnectorControllerBase
    {
        #region Constants
        /// <summary>
        /// Template for a new connector's script that lists all entities, showing one entity
        /// created, given an ID and committed.
        /// </summary>
        private const string DefaultGetAllEntitiesScript = "#Repeat/loop through each item in a target system\n$entity = $entities.Create();\n$entity['ID'] = 10002;\n$entity.Commit();";

        /// <summary>
        /// Shared by the add and update scripts as an empty loop over the input entities.
        /// </summary>
        private const string DefaultExportScript = @"foreach ($entity in $components.InputEntities) {  }";

        /// <summary>
        /// Template for the delete script, looping over the input keys rather than entities.
        /// </summary>
        private const string DefaultDeleteScript = @"foreach ($entity in $components.InputKeys) {  }";

        /// <summary>
        /// Template for the poll-ID-changes script, showing one changed key created and committed.
        /// </summary>
        private const string DefaultPollIdChangesScript = "#Repeat/loop through each changed key in a target system\n$changedKey = $keys.Create(); $changedKey['ID'] = 10002; $changedKey.Commit();";

        /// <summary>
        /// Template for the get-entities script, an empty loop over the input entities.
        /// </summary>
        private const string DefaultGetEntitiesScript = @"foreach ($entity in $components.InputEntities) {  }";

        /// <summary>
        /// Template for the poll-entity-changes script, showing one changed entity with a sample
        /// field value.
        /// </summary>
        private const string DefaultPollEntityChangesScript = "#Repeat/loop through each changed item in a target system\n$entity = $entities.Create(); \n $entity['FieldA'] = 'Example A Value'; \n $entity.Commit();";

        /// <summary>
        /// Template for schema generation declaring one field; the trailing comment in the script
        /// names the order of the New-Field arguments.
        /// </summary>
        private const string DefaultSchemaGenerationScript = "New-Field 'ID' 'string' $true $false $true; # name type key read-only required";
        #endregion

        #region Fields
        /// <summary>
        /// Default for the delete-all script, which has no template text.
        /// </summary>
        private readonly string _DefaultDeleteAllScript = string.Empty;

        /// <summary>
        /// Default for the change-password script, which has no template text.
        /// </summary>
        private readonly string _DefaultChangePasswordScript = string.Empty;
        #endregion

        /// <summary>
        ///   Creates the item specified.
        /// </summary>
        /// <param name="createInformation">
        ///   The create information.
        /// </param>
        /// <returns>
        ///   The <see cref="ActionResult" />.
        /// </returns>
        public override async Task<ActionResult> Create(CreateConnectorInformation createInformation)
        {
            // When the base call leaves the model state invalid, its result is returned as is and
            // no defaults are applied.
            ActionResult result = await base.Create(createInformation);
            if (!ViewData.ModelState.IsValid)
            {
                return result;
            }

            // The cast reads the view model held in ViewInformation after base.Create; it throws
            // InvalidCastException if that object is a different type.
            PowerShellConnectorViewInformation view = (PowerShellConnectorViewInformation) ((IControllerInformation) this).ViewInformation;
            this.PopulateView(view);

            return result;
        }

        /// <summary>
        ///   Edits the item with the specified identifier.
        /// </summary>
        /// <param name="editInformation">
        ///   The edit Information.
        /// </param>
        /// <returns>
        ///   An instance of <see cref="ActionResult" />.
        /// </returns>
        /// <exception cref="ElmerioException">
        ///   Occurs when the <see cref="HttpContext" /> is invalid.
        /// </exception>
        public override async Task<ActionResult> Edit(EditConnectorInformation editInformation)
        {
            // The base edit runs first so that ViewInformation holds the view model that the
            // callback below fills.
            ActionResult result = await base.Edit(editInformation);
            PowerShellConnectorApiInformation connector = await ConnectorClient.GetPowerShellConnectorAsync(editInformation.Id);

            // Populate the Connector with the externded properties stored in the config
            this.Populate(
                connector,
                (PowerShellConnectorViewInformation) ((IControllerInformation) this).ViewInformation,
                (config, view) =>
                    {
                        view.AddEntitiesScript = config.Extended.AddEntitiesScript;
                        view.DeleteAllEntitiesScript = config.Extended.DeleteAllEntitiesScript;
                        view.DeleteEntitiesScript = config.Extended.DeleteEntitiesScript;
                        view.GetAllEntitiesScript = config.Extended.GetAllEntitiesScript;
                        view.GetEntitiesScript = config.Extended.GetEntitiesScript;
                        view.PollEntityChangesScript = config.Extended.PollEntityChangesScript;
                        view.PollIdChangesScript = config.Extended.PollIdChangesScript;
                        view.PollingType = config.Extended.PollingType;
                        view.UpdateEntitiesScript = config.Extended.UpdateEntitiesScript;
                        view.ChangePasswordScript = config.Extended.ChangePasswordScript;
                        view.SchemaGenerationScript = config.Extended.SchemaGenerationScript;
                    });
            return result;
        }

        /// <summary>
        ///   Displays the item specified.
        /// </summary>
        /// <param name="displayInformation">The display information.</param>
        /// <returns>
        ///   The <see cref="ActionResult" />.
        /// </returns>
        [HandleErrorPartialView]
        public override async Task<PartialViewResult> Display(DisplayConnectorInformation displayInformation)
        {
            // Display builds a fresh view model from the stored connector instead of going through
            // Populate.
            PowerShellConnectorApiInformation connector = await ConnectorClient.GetPowerShellConnectorAsync(displayInformation.ConnectorId);
            PowerShellConnectorViewInformation viewInformation = new PowerShellConnectorViewInformation
            {
                PollingType = connector.Extended.PollingType,
                PollIdChangesScript = connector.Extended.PollIdChangesScript,
                GetEntitiesScript = connector.Extended.GetEntitiesScript,
                PollEntityChangesScript = connector.Extended.PollEntityChangesScript,
                SchemaGenerationScript = connector.Extended.SchemaGenerationScript,
                DeleteEntitiesScript = connector.Extended.DeleteEntitiesScript,
                DeleteAllEntitiesScript = connector.Extended.DeleteAllEntitiesScript,
                UpdateEntitiesScript = connector.Extended.UpdateEntitiesScript,
                AddEntitiesScript = connector.Extended.AddEntitiesScript,
                GetAllEntitiesScript = connector.Extended.GetAllEntitiesScript,
                ChangePasswordScript = connector.Extended.ChangePasswordScript
            };
            // Rendered as a partial view, with errors handled by the HandleErrorPartialView
            // attribute.
            return this.PartialView("Display", viewInformation);
        }

        /// <summary>
        ///   Populates the specified view with the default scripts.
        /// </summary>
        /// <param name="view">
        ///   The view.
        /// </param>
        private void PopulateView(PowerShellConnectorViewInformation view)
        {
            // A new connector starts with template scripts and OnDemand polling; delete-all and
            // change-password take the field defaults above.
            view.GetAllEntitiesScript = DefaultGetAllEntitiesScript;
            view.AddEntitiesScript = DefaultExportScript;
            view.UpdateEntitiesScript = DefaultExportScript;
            view.DeleteEntitiesScript = DefaultDeleteScript;
            view.DeleteAllEntitiesScript = this._DefaultDeleteAllScript;
            view.PollingType = PowerShellConnectorPollingType.OnDemand;
            view.PollIdChangesScript = DefaultPollIdChangesScript;
            view.GetEntitiesScript = DefaultGetEntitiesScript;
            view.PollEntityChangesScript = DefaultPollEntityChangesScript;
            view.ChangePasswordScript = this._DefaultChangePasswordScript;
            view.SchemaGenerationScript = DefaultSchemaGenerationScript;
        }

        /// <summary>
        ///   Returns a view result for CreateOrEdit.
        /// </summary>
        /// <param name="view">
        ///   The view.
        /// </param>
        /// <returns>
        ///   A view result.
        /// </returns>
        private ViewResult CreateOrEditView(PowerShellConnectorViewInformation view)
        {
            // Both create and edit render the same CreateOrEdit view.
            return View("CreateOrEdit", view);
        }

        /// <summary>
        ///   Returns a view result for CreateOrEdit when editing.
        /// </summary>
        /// <param name="view">
        ///   The view.
        /// </param>
        /// <returns>
        ///   A view result.
        /// </returns>
        private ViewResult EditView(PowerShellConnectorViewInformation view)
        {
            // Editing renders the same CreateOrEdit view used for creating.
            return View("CreateOrEdit", view);
        }

        /// <summary>
        /// Create or Edits the Specified Connector
        /// </summary>
        /// <param name="incomingViewInformation"> The View model</param>
        /// <returns> The result of the form.</returns>
        [HttpPost]
        [ElmerioAuthorize(ElmerioRoles.Administrator)]
        [ElmerioSiteNode(
            "PowerShellConnectorControllerCreateOrEdit",
            typeof(IdentityBrokerSiteMapResources),
            "ConnectorIndex")]
        public async Task<ActionResult> CreateOrEdit(PowerShellConnectorViewInformation incomingViewInformation)
        {
            // Every posted script field is copied into a fresh configuration, so a field left out
            // here is lost on save.
            PowerShellConnectorExtendedInformation config = new PowerShellConnectorExtendedInformation
            {
                GetAllEntitiesScript = incomingViewInformation.GetAllEntitiesScript,
                AddEntitiesScript = incomingViewInformation.AddEntitiesScript,
                UpdateEntitiesScript = incomingViewInformation.UpdateEntitiesScript,
                DeleteEntitiesScript = incomingViewInformation.DeleteEntitiesScript,
                DeleteAllEntitiesScript = incomingViewInformation.DeleteAllEntitiesScript,
                SchemaGenerationScript = incomingViewInformation.SchemaGenerationScript,
                PollingType = incomingViewInformation.PollingType,
                PollEntityChangesScript = incomingViewInformation.PollEntityChangesScript,
                GetEntitiesScript = incomingViewInformation.GetEntitiesScript,
                PollIdChangesScript = incomingViewInformation.PollIdChangesScript,
                ChangePasswordScript = incomingViewInformation.ChangePasswordScript
            };

            // The base method saves the configuration for a new or existing connector and returns
            // the page result.
            return await this.ConnectorCreateOrEdit(incomingViewInformation, config);
        }
    }
}
