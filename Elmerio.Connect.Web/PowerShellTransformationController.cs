/*
 * MVC controller actions for creating, editing, displaying and saving PowerShell transformations
 * on an adapter, each delegating navigation to extension helpers on the incoming request model
 * together with the shared AdapterClient. Create seeds the view with starter scripts. Edit and
 * Display fetch the stored configuration through RetrieveConfiguration and copy its three scripts
 * into the view model with Populate. The CreateOrEdit POST either redisplays or redirects on
 * invalid input, or packs the posted scripts into an API object that the helper sends as an add or
 * an update before returning to the adapter.
 */
#region

using System;
using System.Threading.Tasks;
using System.Web.Mvc;
using System.Xml.Linq;
using Elmerio.Connect.Web.Client;
using Elmerio.Connect.Web.Extensions.SiteMap;
using Elmerio.Connect.Web.Models;
using ZenmeDor;
using ZenmeDor.Web;
using Elmerio.IdentityBroker;
using Elmerio.IdentityBroker.Adapter;
using Elmerio.IdentityBroker.Connector;
using Elmerio.Product.IdentityBroker;

#endregion

namespace Elmerio.Connect.Web
{
    /// <summary>
    /// <para>Provides methods used for the creation, editing and management of PowerShell transformations.</para>
    /// </summary>
    public class PowerShellTransformationController : TransformationControllerBase
    {
        /// <summary>
        /// Starter script for a new transformation: an empty loop over the $entities collection,
        /// used as the initial text for both the forward and the reverse script.
        /// </summary>
        private const string DefaultTransformationScript = "# Loop through each input entity\nforeach ($entity in $entities)\n{\n    \n}";
        /// <summary>
        /// Starter schema script that declares one field, with the trailing comment naming the
        /// argument order of New-Field.
        /// </summary>
        private const string DefaultSchemaGenerationScript = "New-Field 'NewField' 'string'; # name type";
        private readonly IPlugInFactory<IPowerShellTransformationInformation, XElement> _InformationFactory = new PowerShellTransformationInformationFactory();
        private readonly IValueAdapter<XElement, IPowerShellTransformationInformation> _InformationAdapter = new PowerShellTransformationInformationAdapter();

        #region Create

        /// <summary>
        /// <para>Gets a display to capture the information necessary to create a <see cref="IPowerShellTransformationInformation"/> for an adapter.</para>
        /// </summary>
        [ElmerioSiteNode("PowerShellTransformationCreate", typeof(IdentityBrokerSiteMapResources), "AdapterChooseTransformationSource")]
        public override Task<ActionResult> Create(CreateTransformationInformation createInformation)
        {
            // Builds the whole result synchronously and wraps it in a completed task to satisfy
            // the async override. The first lambda writes the starter scripts into the new view,
            // so the CreateOrEdit form opens with editable templates instead of empty boxes.
            return Task.FromResult<ActionResult>(createInformation.NavigateToCreate<PowerShellTransformationViewInformation>(AdapterClient, Populate, view =>
            {
                view.TransformationScript = DefaultTransformationScript;
                view.ReverseTransformationScript = DefaultTransformationScript;
                view.SchemaScript = DefaultSchemaGenerationScript;
            }, view => View("CreateOrEdit", view)));
        }

        #endregion

        #region Edit

        /// <summary>
        ///     <para>Gets a view that is used to carry out an update transformation.</para>
        /// </summary>
        [ElmerioSiteNode("PowerShellTransformationEdit", typeof(IdentityBrokerSiteMapResources), "AdapterAdapterDetails")]
        public override async Task<ActionResult> Edit(EditTransformationInformation editInformation)
        {
            // The retrieval lambda captures the adapter and transformation ids from the request,
            // so the helper only supplies the client when it loads the stored configuration to
            // fill the shared CreateOrEdit view.
            return await editInformation.NavigateToEdit<IPowerShellTransformationInformation, PowerShellTransformationViewInformation>(AdapterClient, Populate, client => RetrieveConfiguration(client, editInformation.AdapterId, editInformation.TransformationId), Populate, view => View("CreateOrEdit", view));
        }

        #endregion

        #region Display

        /// <summary>
        ///     <para>Gets the partial view that is used to display the configuration of this transformation.</para>
        /// </summary>
        [HandleErrorPartialView]
        [ElmerioSiteNode("PowerShellTransformationDisplay", typeof(IdentityBrokerSiteMapResources), "AdapterAdapterDetails")]
        public override async Task<PartialViewResult> Display(DisplayTransformationInformation displayInformation)
        {
            return await displayInformation.NavigateToDisplay<IPowerShellTransformationInformation, PowerShellTransformationViewInformation>(AdapterClient, Populate, client => RetrieveConfiguration(client, displayInformation.AdapterId, displayInformation.TransformationId), (information, viewInformation) =>
            {
                // Populate is synchronous, so the lambda returns Task.FromResult(0), an already
                // completed task, to fit the Task-returning callback the display helper expects.
                Populate(information, viewInformation);
                return Task.FromResult(0);
            }, view => PartialView("Display", view));
        }

        #endregion

        #region CreateOrEdit

        /// <summary>
        /// <para>Handles POST requests to the CreateOrEdit page.</para>
        /// </summary>
        /// <param name="incomingTransformationViewInformation">The <see cref="PowerShellTransformationViewInformation"/> that contains the information required to perform the transformation operation.</param>
        /// <returns>An <see cref="ActionResult"/>.</returns>
        [HttpPost]
        [DynamicValueMapping("AdapterId", "CoreDetails.AdapterId")]
        [ElmerioSiteNode("PowerShellTransformationCreateOrEdit", typeof(IdentityBrokerSiteMapResources), "AdapterAdapterDetails")]
        [ElmerioAuthorize(ElmerioRoles.Registered)]
        public async Task<ActionResult> CreateOrEdit(PowerShellTransformationViewInformation incomingTransformationViewInformation)
        {
            // On invalid input the Populate overload with an out parameter decides the response:
            // true redisplays the form with the posted values and their validation errors; false
            // runs the redirect it supplied.
            if (ModelState.IsValid == false)
            {
                Func<ActionResult> navigateToRedirectMethod;
                if (Populate(incomingTransformationViewInformation, AdapterClient, out navigateToRedirectMethod)) return View(incomingTransformationViewInformation);

                return navigateToRedirectMethod();
            }

            // The helper receives a factory for the API payload plus separate add and update
            // callbacks and picks which one to run. Only SchemaScript is replaced with an empty
            // string when null; the two transformation scripts are sent exactly as posted.
            return await incomingTransformationViewInformation.NavigateToCreateEdit(AdapterClient, () => new PowerShellTransformationApiInformation
            {
                Extended = new PowerShellTransformationExtendedInformation()
                {
                    TransformationScript = incomingTransformationViewInformation.TransformationScript,
                    ReverseTransformationScript = incomingTransformationViewInformation.ReverseTransformationScript,
                    SchemaScript = incomingTransformationViewInformation.SchemaScript ?? string.Empty
                }
            }, (client, adapterId, previousTransformationId, configuration) =>
                 client.AddPowerShellTransformationAsync(adapterId, previousTransformationId, configuration),
                (client, adapterId, transformationId, configuration) => client.UpdatePowerShellTransformationAsync(adapterId, transformationId, configuration), NavigateToAdapter);
        }

        #endregion

        /// <summary>
        /// Copies the three stored scripts onto the view model, overwriting whatever the view held.
        /// Used by Edit and, through a task-returning wrapper, by Display. Null for either argument
        /// throws ArgumentNullException before anything is assigned.
        /// </summary>
        private void Populate(IPowerShellTransformationInformation config, PowerShellTransformationViewInformation view)
        {
            if (config == null) throw new ArgumentNullException(nameof(config));
            if (view == null) throw new ArgumentNullException(nameof(view));

            view.TransformationScript = config.TransformationScript;
            view.ReverseTransformationScript = config.ReverseTransformationScript;
            view.SchemaScript = config.SchemaScript;
        }

        /// <summary>
        /// Static and stateless: the ids arrive as arguments and only the passed client is used. It
        /// reads the scripts from the Extended part of the API response and rebuilds them as a
        /// PowerShellTransformationInformation in the order forward, reverse, schema.
        /// </summary>
        private static async Task<IPowerShellTransformationInformation> RetrieveConfiguration(IAdapterClient client, Guid adapterId, Guid transformationId)
        {
            var transformation = await client.GetPowerShellTransformationConfigurationAsync(adapterId, transformationId);

            return new PowerShellTransformationInformation(transformation.Extended.TransformationScript, transformation.Extended.ReverseTransformationScript, transformation.Extended.SchemaScript);
        }
    }
}
