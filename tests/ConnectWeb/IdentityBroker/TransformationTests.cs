/*
 * Drives the transformation editors of the web UI from start to finish. Each test builds an
 * adapter through the adapter controller over a CSV connector made with the connector client. It
 * then calls a transformation controller's Create, CreateOrEdit, Edit and Display actions and
 * reads the stored chain back through the adapter client. Two generic drivers carry most tests:
 * Job handles one-form editors, and RelationalJob handles editors that first ask for a related
 * connector. Each driver takes lambdas that fill the created form, post it and change it while
 * editing. The only shared state is the collection fixture, which supplies the service address and
 * builds controllers, and every test that stores transformations makes its own adapter.
 */
namespace Security.Tests.ConnectWeb.IdentityBroker
{
    using System;
    using System.IO;
    using System.Linq;
    using System.Threading.Tasks;
    using System.Web;
    using System.Web.Mvc;
    using System.Web.Routing;
    using Elmerio.Connect.Web;
    using Elmerio.Connect.Web.Client;
    using Elmerio.Product.IdentityBroker;
    using Xunit;
    using ZenmeDor.Web;

    /// <summary>
    /// The transformation editor jobs of the Connect web UI (create, edit and show one transformation of each type in an
    /// adapter's chain) through the transformation controllers and the API clients against the stand-in.
    /// </summary>
    [Collection("IdentityBrokerApi")]
    public class TransformationTests
    {
        /// <summary>
        /// Shared by every class in the "IdentityBrokerApi" collection and injected by xUnit.
        /// Adapters and connectors are named after the test or controller so that the display-name
        /// lookups in the relational step find the right connector.
        /// </summary>
        private readonly IdentityBrokerApiFixture _Api;

        public TransformationTests(IdentityBrokerApiFixture api)
        {
            _Api = api;
        }

        /// <summary>
        /// Construction is handed to the fixture, which receives the controller's route name. T
        /// must be a controller type with a parameterless constructor.
        /// </summary>
        private T New<T>(string controllerName) where T : ElmerioController, new()
        {
            return _Api.Controller<T>(controllerName);
        }

        private async Task<Guid> NewConnector(string name, params string[] fields)
        {
            var client = new ConnectorClient(_Api.Address);
            var connectorId = await client.AddCSVConnectorAsync(new CSVConnectorApiInformation { DisplayName = name });
            foreach (var field in fields)
            {
                // Each spec is "Field:type" or "Field:type:key", and any third part makes the
                // field a key, because only the part count is checked. For example, "Id:guid:key"
                // splits into 3 parts and is a key, while "Name:string" splits into 2 and is not.
                // A spec without a colon throws at parts[1].
                var parts = field.Split(':');
                await client.AddConnectorSchemaRowAsync(connectorId, new EntitySchemaFieldDefinitionConfiguration(parts[0], parts.Length > 2, false, false, parts[1]));
            }

            return connectorId;
        }

        /// <summary>
        /// An adapter over a connector of people (Id key, Name, Start, End, ManagerId), made through the adapter pages.
        /// </summary>
        private async Task<Guid> NewAdapter(string name)
        {
            // Start, End and ManagerId are the inputs that later tests pick, such as Start for the
            // time offset and ManagerId for joins. Id and ManagerId are guids, so they can be
            // related to guid fields of other connectors.
            var connectorId = await NewConnector(name + " source", "Id:guid:key", "Name:string", "Start:datetime", "End:datetime", "ManagerId:guid");
            var adapters = New<AdapterController>("Adapter");
            // Container name and object class are derived in lower case, so "Chain" gives "chain"
            // and "chainObject".
            var form = new AdapterViewInformation { AdapterId = Guid.NewGuid(), AdapterName = name, ContainerName = name.ToLowerInvariant(), ObjectClass = name.ToLowerInvariant() + "Object", BaseConnectorId = connectorId };
            // The first post does not save; it returns the DN step view, whose model is posted
            // back with a template built from the Name field. Both casts throw and fail the test
            // if either step returns another kind of result.
            var setDn = (AdapterViewInformation)((ViewResult)await adapters.ConfigureAdapter(form)).Model;
            setDn.Template = "cn=[Name]";
            // The final redirect carries the new adapter's id in its route values, and that id is
            // what the helper returns.
            return (Guid)((RedirectToRouteResult)await adapters.ConfigureAdapterSetDN(setDn)).RouteValues["id"];
        }

        private async Task<BasicTransformationInformation[]> Chain(Guid adapterId)
        {
            // Materialised in chain order so callers can use Last, Single and Length without
            // querying the service again.
            return (await new AdapterClient(_Api.Address).GetTransformationConfigurationsAsync(adapterId)).ToArray();
        }

        /// <summary>
        /// Checks both the result type and the exact view name. IsAssignableFrom lets the model be
        /// a subtype of TView.
        /// </summary>
        private static TView Form<TView>(ActionResult result, string viewName)
        {
            var view = Assert.IsType<ViewResult>(result);
            Assert.Equal(viewName, view.ViewName);
            return Assert.IsAssignableFrom<TView>(view.Model);
        }

        /// <summary>
        /// A stored transformation and an unknown adapter both lead back to AdapterDetails for that
        /// adapter, so this helper checks either outcome.
        /// </summary>
        private static void SavedTo(Guid adapterId, ActionResult result)
        {
            var redirect = Assert.IsType<RedirectToRouteResult>(result);
            Assert.Equal("AdapterDetails", redirect.RouteValues["action"]);
            Assert.Equal(adapterId, redirect.RouteValues["id"]);
        }

        /// <summary>
        /// Creates a transformation of a one-form editor at the end of the adapter's chain, edits it and shows it.
        /// </summary>
        private Task<TView> Job<TController, TView>(string controllerName, string type, Action<TView> fill, Func<TController, TView, Task<ActionResult>> post, Action<TView> edit)
            where TController : TransformationControllerBase, new()
            where TView : ITransformationViewInformation
        {
            // Passes New<TController> as the factory, so the overload below needs no constraints.
            return Job<TController, TView>(New<TController>, controllerName, type, fill, post, edit);
        }

        // The asynchronous parts name no web type in a constraint: the Event Broker web tests load this assembly
        // without the Connect web, and Mono then fails to load a generated type whose constraints name one.
        private async Task<TView> Job<TController, TView>(Func<string, TController> make, string controllerName, string type, Action<TView> fill, Func<TController, TView, Task<ActionResult>> post, Action<TView> edit)
        {
            // TController has no constraint in this overload, so the cast goes through object.
            // Create, Edit and Display are reached through the base type, and each action runs on
            // a fresh controller, so no ModelState from an earlier action is present.
            Func<TransformationControllerBase> newController = () => (TransformationControllerBase)(object)make(controllerName);
            Func<TView, ITransformationViewInformation> asView = view => (ITransformationViewInformation)view;
            var adapterId = await NewAdapter(controllerName);
            // Inserted at the start of the chain (previous id Guid.Empty), so the editor under
            // test is placed after an existing step. The check on Country below then shows that
            // the form's schema includes what earlier transformations add.
            var first = await new AdapterClient(_Api.Address).AddConstantTransformationAsync(adapterId, Guid.Empty, new ConstantTransformationApiInformation { Extended = new ConstantTransformationExtendedInformation { TargetKey = "Country", ValueType = ZenmeDor.ValueType.String, Value = "AU" } });

            // Create only builds the form, positioned after the constant; nothing is stored until
            // the post.
            var created = Form<TView>(await newController().Create(new CreateTransformationInformation { AdapterId = adapterId, PreviousTransformationId = first, Type = type }), "CreateOrEdit");
            Assert.Contains("Country", asView(created).AdapterSchema.GroupedKeys.Select(key => key.ToString()));
            fill(created);
            // Posts through the concrete controller, because each one declares its own
            // CreateOrEdit.
            SavedTo(adapterId, await post(make(controllerName), created));
            // The new transformation is last because it was inserted after the only existing step.
            var transformation = (await Chain(adapterId)).Last();
            Assert.Equal(type, transformation.TransformationType);

            // Edit reloads the stored transformation; it must report edit mode and keep its place
            // after the constant.
            var edited = Form<TView>(await newController().Edit(new EditTransformationInformation { AdapterId = adapterId, TransformationId = transformation.TransformationId }), "CreateOrEdit");
            Assert.True(asView(edited).EditMode);
            Assert.Equal(first, asView(edited).CoreDetails.PreviousTransformationId);
            edit(edited);
            SavedTo(adapterId, await post(make(controllerName), edited));
            // Still two entries, so the edit post replaced the transformation instead of adding
            // another one.
            Assert.Equal(2, (await Chain(adapterId)).Length);

            // Display is read back to check that the edited values were stored.
            var shown = await newController().Display(new DisplayTransformationInformation { AdapterId = adapterId, TransformationId = transformation.TransformationId });
            Assert.Equal("Display", shown.ViewName);
            return Assert.IsType<TView>(shown.Model);
        }

        /// <summary>
        /// Creates a relational transformation (connector step, then its form) on an adapter, edits it (connector step
        /// with the stored connector chosen, then its form) and shows it.
        /// </summary>
        private Task<TView> RelationalJob<TController, TView>(string controllerName, string type, Func<TController, SelectRelationalConnectorViewInformation, Task<ActionResult>> select, Action<TView> fill, Func<TController, TView, Task<ActionResult>> post, Action<TView> edit)
            where TController : TransformationControllerBase, new()
            where TView : ITransformationViewInformation
        {
            return RelationalJob<TController, TView>(New<TController>, controllerName, type, select, fill, post, edit);
        }

        private async Task<TView> RelationalJob<TController, TView>(Func<string, TController> make, string controllerName, string type, Func<TController, SelectRelationalConnectorViewInformation, Task<ActionResult>> select, Action<TView> fill, Func<TController, TView, Task<ActionResult>> post, Action<TView> edit)
        {
            Func<TransformationControllerBase> newController = () => (TransformationControllerBase)(object)make(controllerName);
            Func<TView, ITransformationViewInformation> asView = view => (ITransformationViewInformation)view;
            var adapterId = await NewAdapter(controllerName);
            // Its DeptId key and HeadId are guids like Id and ManagerId, so relationships between
            // the two connectors can be proposed.
            var departments = await NewConnector(controllerName + " departments", "DeptId:guid:key", "DeptName:string", "HeadId:guid");

            // No previous transformation is given and the adapter has no chain yet, so the result
            // is the chain's only entry, which Single relies on. Relational types answer Create
            // with the connector step instead of the form.
            var step = Form<SelectRelationalConnectorViewInformation>(await newController().Create(new CreateTransformationInformation { AdapterId = adapterId, Type = type }), "SelectRelational");
            // Connectors is keyed by display name; the indexer throws if the connector made just
            // above is not listed.
            Assert.Equal(departments, step.Connectors[controllerName + " departments"]);
            step.ConnectorId = departments;
            // The select action has a different name on each controller, which is why it is passed
            // in as a lambda.
            var created = Form<TView>(await select(make(controllerName), step), "CreateOrEdit");
            fill(created);
            SavedTo(adapterId, await post(make(controllerName), created));
            var transformation = (await Chain(adapterId)).Single();
            Assert.Equal(type, transformation.TransformationType);

            // Edit also starts at the connector step, preselected with the stored connector. It is
            // posted back unchanged to reach the form.
            var editStep = Form<SelectRelationalConnectorViewInformation>(await newController().Edit(new EditTransformationInformation { AdapterId = adapterId, TransformationId = transformation.TransformationId }), "SelectRelational");
            Assert.Equal(departments, editStep.ConnectorId);
            var edited = Form<TView>(await select(make(controllerName), editStep), "CreateOrEdit");
            Assert.True(asView(edited).EditMode);
            edit(edited);
            SavedTo(adapterId, await post(make(controllerName), edited));

            var shown = await newController().Display(new DisplayTransformationInformation { AdapterId = adapterId, TransformationId = transformation.TransformationId });
            return Assert.IsType<TView>(shown.Model);
        }

        [Fact]
        public async Task TransformationsOfTheChainAreMovedAndDeleted()
        {
            var adapterId = await NewAdapter("Chain");
            var client = new AdapterClient(_Api.Address);
            // The order after both inserts is country, then region, because region is added after
            // country.
            var country = await client.AddConstantTransformationAsync(adapterId, Guid.Empty, new ConstantTransformationApiInformation { Extended = new ConstantTransformationExtendedInformation { TargetKey = "Country", ValueType = ZenmeDor.ValueType.String, Value = "AU" } });
            var region = await client.AddConstantTransformationAsync(adapterId, country, new ConstantTransformationApiInformation { Extended = new ConstantTransformationExtendedInformation { TargetKey = "Region", ValueType = ZenmeDor.ValueType.String, Value = "APAC" } });
            var adapters = New<AdapterController>("Adapter");

            // Takes the transformation id first and the adapter id second; moving region up swaps
            // the two entries.
            SavedTo(adapterId, await adapters.MoveTransformationUp(region, adapterId));
            Assert.Equal(new[] { region, country }, (await Chain(adapterId)).Select(transformation => transformation.TransformationId));

            // Deleting the moved entry must leave only the other constant.
            SavedTo(adapterId, await adapters.DeleteTransformation(region, adapterId));
            Assert.Equal(new[] { country }, (await Chain(adapterId)).Select(transformation => transformation.TransformationId));
        }

        [Fact]
        public async Task TransformationTypeDescriptionIsShown()
        {
            // The description partial's model is the generator description of the named type.
            var shown = Assert.IsType<PartialViewResult>(await New<AdapterController>("Adapter").TransformationDescription("ConstantValue"));

            Assert.Equal("ConstantValue", Assert.IsType<AdapterEntityTransformationGeneratorDescription>(shown.Model).Name);
        }

        [Fact]
        public async Task ConstantTransformationIsCreatedEditedAndShown()
        {
            // The create step sets target Region and value APAC, and the edit changes only the
            // value, so the target must survive the edit.
            var shown = await Job<ConstantTransformationController, ConstantTransformationViewInformation>("ConstantTransformation", "ConstantValue",
                view => { view.Target = "Region"; view.Value = "APAC"; }, (c, v) => c.CreateOrEdit(v), view => view.Value = "EMEA");

            Assert.Equal("Region", shown.Target);
            Assert.Equal("EMEA", shown.Value);
        }

        [Fact]
        public void ConstantTransformationIsNotSavedForAUserHoldingOnlyTheEditorRole()
        {
            var controller = New<ConstantTransformationController>("ConstantTransformation");
            // A principal that only holds the Editor role, with authentication type "Windows".
            controller.ControllerContext.HttpContext.User = new System.Security.Principal.GenericPrincipal(new System.Security.Principal.GenericIdentity("editor", "Windows"), new[] { "Editor" });
            // The descriptor is built by reflection, so only the authorize attributes on the
            // CreateOrEdit method are run, not those on the controller class.
            var action = new ReflectedActionDescriptor(typeof(ConstantTransformationController).GetMethod("CreateOrEdit"), "CreateOrEdit", new ReflectedControllerDescriptor(typeof(ConstantTransformationController)));
            var context = new AuthorizationContext(controller.ControllerContext, action);

            // Puts the authorize filter into its Windows mode. The finally block removes the
            // setting even if a filter throws, so other tests never see it.
            System.Configuration.ConfigurationManager.AppSettings[ElmerioAuthorizeSettings.AuthorizeSettingName] = "Windows";
            try
            {
                foreach (var filter in action.GetCustomAttributes(typeof(ElmerioAuthorizeAttribute), true).Cast<ElmerioAuthorizeAttribute>())
                {
                    filter.OnAuthorization(context);
                }
            }
            finally
            {
                System.Configuration.ConfigurationManager.AppSettings.Remove(ElmerioAuthorizeSettings.AuthorizeSettingName);
            }

            // A refused user is marked by the filter setting an unauthorized result on the
            // context, not by an exception.
            Assert.IsType<HttpUnauthorizedResult>(context.Result);
        }

        [Fact]
        public async Task RenameTransformationIsCreatedEditedAndShown()
        {
            // A mapping text holds "Source::Target" pairs; the rename type is stored under the key
            // "Move".
            var shown = await Job<RenameTransformationController, RenameTransformationViewInformation>("RenameTransformation", "Move",
                view => view.Mappings.Text = "Name::FullName", (c, v) => c.CreateOrEdit(v), view => view.Mappings.Text = "Name::DisplayName");

            Assert.Equal("Name::DisplayName", shown.Mappings.Text);
        }

        [Fact]
        public async Task CopyTransformationIsCreatedEditedAndShown()
        {
            // Multiple pairs are joined with ";;", so the edit copies Id and also copies Start to
            // Hired.
            var shown = await Job<CopyTransformationController, CopyTransformationViewInformation>("CopyTransformation", "CopyAttribute",
                view => view.Mappings.Text = "Id::PersonId", (c, v) => c.CreateOrEdit(v), view => view.Mappings.Text = "Id::PersonId;;Start::Hired");

            Assert.Equal("Id::PersonId;;Start::Hired", shown.Mappings.Text);
        }

        [Fact]
        public async Task TimeOffsetTransformationIsCreatedEditedAndShown()
        {
            var shown = await Job<TimeOffsetTransformationController, TimeOffsetViewInformation>("TimeOffsetTransformation", "TimeOffset",
                view => { view.Source = "Start"; view.Target = "StartLocal"; view.Offset = TimeSpan.FromHours(10); }, (c, v) => c.CreateOrEdit(v), view => view.Offset = TimeSpan.FromHours(11));

            Assert.Equal("StartLocal", shown.Target);
            Assert.Equal(TimeSpan.FromHours(11), shown.Offset);
        }

        [Fact]
        public async Task TimeOffsetFlagTransformationIsCreatedEditedAndShown()
        {
            // Before choosing End as the source, the form must offer "NULL" as its default null
            // value.
            var shown = await Job<TimeOffsetFlagTransformationController, TimeOffsetFlagTransformationViewInformation>("TimeOffsetFlagTransformation", "TimeOffsetFlag",
                view => { Assert.Equal("NULL", view.NullValue); view.Source = "End"; }, (c, v) => c.CreateOrEdit(v), view => view.NullValue = "open");

            Assert.Equal("End", shown.Source);
            Assert.Equal("open", shown.NullValue);
        }

        [Fact]
        public async Task MergeCollectionsTransformationIsCreatedEditedAndShown()
        {
            // The edit removes Name from the list in place. Target is never set, so
            // "MergedCollections" is the form's default.
            var shown = await Job<MergeCollectionsTransformationsController, MergeCollectionsTransformationViewInformation>("MergeCollectionsTransformations", "Multivalue.Union",
                view => view.Sources = new[] { "Name", "Country" }.ToList(), (c, v) => c.CreateOrEdit(v), view => view.Sources.Remove("Name"));

            Assert.Equal(new[] { "Country" }, shown.Sources);
            Assert.Equal("MergedCollections", shown.Target);
        }

        [Fact]
        public async Task IsOperativeTransformationIsCreatedEditedAndShown()
        {
            // The create step only checks that the start field is preselected as Start.
            // IsNotOperative is never set, so "Inactive" is its default.
            var shown = await Job<IsOperativeTransformationController, IsOperativeTransformationViewInformation>("IsOperativeTransformation", "IsOperative",
                view => Assert.Equal("Start", view.Start), (c, v) => c.CreateOrEdit(v), view => view.IsOperative = "Yes");

            Assert.Equal("Yes", shown.IsOperative);
            Assert.Equal("Inactive", shown.IsNotOperative);
        }

        [Fact]
        public async Task BusinessDayOffsetFlagTransformationIsCreatedEditedAndShown()
        {
            // Only the offset is changed in the edit, from the form's default to 2.
            var shown = await Job<BusinessDayOffsetFlagTransformationController, BusinessDayOffsetFlagViewInformation>("BusinessDayOffsetFlagTransformation", "BusinessDayOffsetFlag",
                view => { view.Source = "Start"; view.Target = "Due"; }, (c, v) => c.CreateOrEdit(v), view => view.Offset = 2);

            Assert.Equal("Due", shown.Target);
            Assert.Equal(2, shown.Offset);
        }

        [Fact]
        public async Task DistinguishedNameGeneratorTransformationIsCreatedEditedAndShown()
        {
            // The input is preselected as Id, and the target is never set, so "DistinguishedNames"
            // is the default.
            var shown = await Job<DNGeneratorTransformationController, DistinguishedNameGeneratorTransformationViewInformation>("DNGeneratorTransformation", "Multivalue.GenerateDNs",
                view => Assert.Equal("Id", view.Input), (c, v) => c.CreateOrEdit(v), view => view.FlattenToSingleValue = true);

            Assert.Equal("DistinguishedNames", shown.Target);
            Assert.True(shown.FlattenToSingleValue);
        }

        [Fact]
        public async Task PowerShellTransformationIsCreatedEditedAndShown()
        {
            // The form opens with a transformation script already filled in; the edit sets only
            // the schema script.
            var shown = await Job<PowerShellTransformationController, PowerShellTransformationViewInformation>("PowerShellTransformation", "PowerShell",
                view => Assert.NotEmpty(view.TransformationScript), (c, v) => c.CreateOrEdit(v), view => view.SchemaScript = "New-Field 'Badge' 'string';");

            Assert.Equal("New-Field 'Badge' 'string';", shown.SchemaScript);
        }

        [Fact]
        public async Task JoinTransformationIsCreatedEditedAndShownAfterItsConnectorStep()
        {
            // The join form first proposes pairing Id with DeptId. The test replaces that with
            // ManagerId to HeadId and maps DeptName to Department.
            var shown = await RelationalJob<JoinTransformationController, JoinTransformationViewInformation>("JoinTransformation", "Elmerio.Transformations.Join",
                (c, v) => c.SubmitSelectedRelationshipConnector(v),
                view => { Assert.Equal("Id::DeptId", view.Relationships.Text); view.Relationships.Text = "ManagerId::HeadId"; view.Mappings.Text = "DeptName::Department"; },
                (c, v) => c.CreateOrEdit(v), view => view.Mappings.Text = "DeptName::Department;;DeptId::DepartmentId");

            Assert.Equal("ManagerId::HeadId", shown.Relationships.Text);
            Assert.Equal("DeptName::Department;;DeptId::DepartmentId", shown.Mappings.Text);
            // The shown join names its connector by display name, which is built from the
            // controller name.
            Assert.Equal("JoinTransformation departments", shown.JoinConnectorName);
        }

        [Fact]
        public async Task GroupTransformationIsCreatedEditedAndShownAfterItsConnectorStep()
        {
            // Relationships are never set, so the stored value is the proposed Id to DeptId
            // pairing, as checked below.
            var shown = await RelationalJob<GroupTransformationController, GroupTransformationViewInformation>("GroupTransformation", "Elmerio.Transformations.Group",
                (c, v) => c.SubmitSelectedRelationshipConnector(v),
                view => { view.Target = "Departments"; view.Source = "DeptName"; }, (c, v) => c.CreateOrEdit(v), view => view.Distinct = false);

            Assert.Equal("Id::DeptId", shown.Relationships.Text);
            Assert.Equal("Departments", shown.Target);
            Assert.False(shown.Distinct);
        }

        [Fact]
        public async Task MultivalueGroupTransformationIsCreatedEditedAndShownAfterItsConnectorStep()
        {
            // This controller's connector step is posted through
            // SubmitRelationshipConnectorSelection, and its relation key defaults to DeptId.
            var shown = await RelationalJob<MultivalueGroupTransformationController, MultivalueGroupTransformationViewInformation>("MultivalueGroupTransformation", "Relation.Multivalue.GenerateDNs",
                (c, v) => c.SubmitRelationshipConnectorSelection(v),
                view => view.Source = "DeptName", (c, v) => c.CreateOrEdit(v), view => view.GroupTarget = "Heads");

            Assert.Equal("DeptId", shown.RelationKey);
            Assert.Equal("Heads", shown.GroupTarget);
        }

        [Fact]
        public async Task ForeignMultiValueGroupTransformationIsCreatedEditedAndShownAfterItsConnectorStep()
        {
            // This controller posts its connector step through SubmitSelectedConnector, and every
            // relation field is filled in by hand.
            var shown = await RelationalJob<ForeignMultiValueGroupTransformationController, ForeignMultiValueGroupTransformationViewInformation>("ForeignMultiValueGroupTransformation", "Relation.Group.Multi",
                (c, v) => c.SubmitSelectedConnector(v),
                view => { view.InputKey = "ManagerId"; view.RelationKey = "HeadId"; view.RelationReference = "DeptId"; view.GroupTarget = "Leads"; view.Source = "DeptName"; },
                (c, v) => c.CreateOrEdit(v), view => view.GroupTarget = "Led");

            Assert.Equal("HeadId", shown.RelationKey);
            Assert.Equal("Led", shown.GroupTarget);
        }

        [Fact]
        public async Task ConnectorStepListsConnectorsThatShareADisplayName()
        {
            var adapterId = await NewAdapter("Twins");
            // Both connectors get the same display name; the step must still list each of them by
            // id.
            var first = await NewConnector("Twin departments", "DeptId:guid:key");
            var second = await NewConnector("Twin departments", "DeptId:guid:key");

            var step = Form<SelectRelationalConnectorViewInformation>(await New<ForeignMultiValueGroupTransformationController>("ForeignMultiValueGroupTransformation").Create(new CreateTransformationInformation { AdapterId = adapterId, Type = "Relation.Group.Multi" }), "SelectRelational");

            Assert.Contains(first, step.Connectors.Values);
            Assert.Contains(second, step.Connectors.Values);
        }

        [Fact]
        public async Task UnknownTransformationTypeShowsTheKnownTypes()
        {
            var adapterId = await NewAdapter("DefaultTransformation");

            // An unknown type key falls to the default controller, whose form lists the known
            // transformation types.
            var view = Form<DefaultTransformationViewInformation>(await New<DefaultTransformationController>("DefaultTransformation").Create(new CreateTransformationInformation { AdapterId = adapterId, Type = "Unknown.Type" }), "CreateOrEdit");

            Assert.Contains(view.KnownTransformations, known => known.Key == "Elmerio.Transformations.Join");
        }

        [Fact]
        public async Task CopyingOneFieldTwiceIsRefused()
        {
            var adapterId = await NewAdapter("CopyTwice");
            var copies = New<CopyTransformationController>("CopyTransformation");
            var view = Form<CopyTransformationViewInformation>(await copies.Create(new CreateTransformationInformation { AdapterId = adapterId, Type = "CopyAttribute" }), "CreateOrEdit");
            // Copying Id to two targets is refused.
            view.Mappings.Text = "Id::First;;Id::Second";

            // A refused post redraws the form with the same model instance and stores nothing.
            var result = Assert.IsType<ViewResult>(await copies.CreateOrEdit(view));

            Assert.False(copies.ModelState.IsValidField("Mappings"));
            Assert.Same(view, result.Model);
            Assert.Empty(await Chain(adapterId));
        }

        [Fact]
        public async Task JoinOnFieldsOfDifferentTypesIsRefused()
        {
            var adapterId = await NewAdapter("JoinTypes");
            var departments = await NewConnector("JoinTypes departments", "DeptId:guid:key", "DeptName:string");
            var joins = New<JoinTransformationController>("JoinTransformation");
            var step = Form<SelectRelationalConnectorViewInformation>(await joins.Create(new CreateTransformationInformation { AdapterId = adapterId, Type = "Elmerio.Transformations.Join" }), "SelectRelational");
            step.ConnectorId = departments;
            var view = Form<JoinTransformationViewInformation>(await joins.SubmitSelectedRelationshipConnector(step), "CreateOrEdit");
            // Start is a datetime and DeptName is a string, so this relationship pairs fields of
            // different types.
            view.Relationships.Text = "Start::DeptName";

            var result = Form<JoinTransformationViewInformation>(await joins.CreateOrEdit(view), "CreateOrEdit");

            Assert.False(joins.ModelState.IsValidField("Relationships"));
            // The redrawn form still carries the relationship schema, so it can be shown again
            // after the error.
            Assert.NotNull(result.RelationshipSchema);
            Assert.Empty(await Chain(adapterId));
        }

        private async Task<Guid> AddConstant(Guid adapterId, string target)
        {
            // Always inserted at the start of the chain with the value "x"; the target name is the
            // field being tested.
            return await new AdapterClient(_Api.Address).AddConstantTransformationAsync(adapterId, Guid.Empty, new ConstantTransformationApiInformation { Extended = new ConstantTransformationExtendedInformation { TargetKey = target, ValueType = ZenmeDor.ValueType.String, Value = "x" } });
        }

        private async Task<TransformationsViewInformation> Transformations(Guid adapterId)
        {
            // The chain partial's model reports illegal and non-unique field names, each
            // transformation's contribution and the resulting schema.
            return (TransformationsViewInformation)Assert.IsType<PartialViewResult>(await New<AdapterController>("Adapter").Transformations(adapterId)).Model;
        }

        [Fact]
        public async Task IllegalFieldNamesAreShownUntilTheLdapCompliantAndTheLegalNameMovesRenameThem()
        {
            var adapterId = await NewAdapter("LdapNames");
            // A target with a space is reported as an illegal field name.
            var constant = await AddConstant(adapterId, "bad name");
            Assert.Equal(new[] { "bad name" }, (await Transformations(adapterId)).IllegalAttributes);

            SavedTo(adapterId, await New<AdapterController>("Adapter").AddLdapCompliantMoveTransformation(adapterId));

            var shown = await Transformations(adapterId);
            Assert.Empty(shown.IllegalAttributes);
            // Contributions are keyed in chain order: the constant first, then the LDAP-compliant
            // move appended at the end.
            Assert.Equal(new[] { constant, (await Chain(adapterId)).Last().TransformationId }, shown.Contributions.Keys);
            // The move renamed "bad name" to "badname".
            Assert.Contains("badname", shown.AdapterSchema.Rows.Select(row => row.FieldName.ToString()));

            await AddConstant(adapterId, "1st");
            // A name starting with a digit is reported as illegal.
            Assert.Equal(new[] { "1st" }, (await Transformations(adapterId)).IllegalAttributes);

            SavedTo(adapterId, await New<AdapterController>("Adapter").MakeLegalRenameTransformation(adapterId));

            var renamed = await Transformations(adapterId);
            Assert.Empty(renamed.IllegalAttributes);
            // The legal-name rename turned "1st" into "r1st".
            Assert.Contains("r1st", renamed.AdapterSchema.Rows.Select(row => row.FieldName.ToString()));
        }

        [Fact]
        public async Task FieldNamesDifferingInCaseAreShownUntilTheUniqueMoveRenamesOne()
        {
            var adapterId = await NewAdapter("UniqueNames");
            await AddConstant(adapterId, "name");
            // The constant's "name" differs from the connector's "Name" only in case, so both are
            // reported.
            Assert.Equal(new[] { "Name", "name" }, (await Transformations(adapterId)).NonUniqueAttributes);

            SavedTo(adapterId, await New<AdapterController>("Adapter").MakeUniqueRenameTransformation(adapterId));

            Assert.Empty((await Transformations(adapterId)).NonUniqueAttributes);
        }

        [Fact]
        public async Task FormOfAnAdapterThatDoesNotExistLeadsBackToTheAdapter()
        {
            // A random id names no adapter.
            var adapterId = Guid.NewGuid();

            var result = await New<ConstantTransformationController>("ConstantTransformation").Create(new CreateTransformationInformation { AdapterId = adapterId, Type = "ConstantValue" });

            // Create answers with the redirect to that adapter's details instead of a form.
            SavedTo(adapterId, result);
        }
    }
}
