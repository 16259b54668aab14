using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.Mvc;
using System.Web.Mvc.Html;
using Elmerio.Connect.Web.Client;
using Elmerio.Connect.Web.Extensions;
using Elmerio.Connect.Web.Shared.Client;
using Elmerio.Connect.Web.Transformations.ViewModels;
using ZenmeDor;
using ZenmeDor.Collections;
using ZenmeDor.IO;
using ZenmeDor.Web;
using ZenmeDor.Web.SiteMap;
using ZenmeDor.Web.SiteMap.Security;
using ZenmeDor.Web.Validation;
using Elmerio.Product.IdentityBroker;

namespace Elmerio.Connect.Web
{
    /// <summary>
    /// Defines a set of extensions for adapter views.
    /// </summary>
    public static class AdapterControllerExtensions
    {
        private const string AdapterControllerName = "Adapter";
        private const string AdapterFunctionsMenuName = "AdapterFunctions";
        private const string TransformationFunctionsMenuName = "TransformationFunctions";

        /// <summary>
        /// Generates a link to an adapter class.
        /// </summary>
        /// <typeparam name="TModel">The type of the model.</typeparam>
        /// <param name="htmlHelper">The html helper.</param>
        /// <param name="adapterId">The id of the adapter to look for.</param>
        /// <returns>Returns the html markup for a link to the element rendering information page.</returns>
        public static MvcHtmlString AdapterLinkFor<TModel>(this HtmlHelper<TModel> htmlHelper, Guid adapterId)
            where TModel : class
        {
            // Blocks on the async call with .Result because an HTML helper must return
            // synchronously.
            var adapterClient = new ProfiledAdapterClient(new AdapterClient(ElmerioController.ApiAddress));
            // Any failure, including a lookup that throws for an unknown id, renders an inline
            // error label instead of a link.
            try
            {
                var adapter = adapterClient.GetAdapterAsync(adapterId).Result;

                return htmlHelper.ActionLink(adapter.AdapterName, "AdapterDetails", AdapterControllerName, new { adapterid = adapterId }, new { @class = "adminlink" });
            }
            catch (Exception)
            {
                return new MvcHtmlString("<span><label class=\"field-validation-error\">Adapter could not be found.</label></span>");
            }
        }

        /// <summary>
        /// Displays a set of mapped columns.
        /// </summary>
        /// <typeparam name="TModel">The type of the model.</typeparam>
        /// <param name="html">The html.</param>
        /// <param name="selector">The selector.</param>
        /// <returns>Returns the html for the column mappings editor.</returns>
        public static MvcHtmlString ColumnMappingsFor<TModel>(this HtmlHelper<TModel> html, System.Linq.Expressions.Expression<Func<TModel, IMappedTransformation>> selector)
        {
            return html.EditorFor(selector, "ColumnMappings");
        }

        /// <summary>
        /// Displays an adapter DN template.
        /// </summary>
        /// <typeparam name="TModel">The type of the model.</typeparam>
        /// <param name="html">The HTML.</param>
        /// <param name="template">The template.</param>
        /// <param name="schema">The schema.</param>
        /// <param name="adapters">The adapters.</param>
        /// <param name="dnAdapterId">The DN adapter id.</param>
        /// <returns>Returns the html for the DN template editor.</returns>
        public static MvcHtmlString DnTemplateFor<TModel>(this HtmlHelper<TModel> html, string template, IEntitySchemaConfiguration schema, IDictionary<Guid, string> adapters = null, Guid? dnAdapterId = null)
        {
            // With no field types supplied, the type check below never matches and so no full
            // selections are offered.
            return html.DnTemplateFor(template, schema, new Dictionary<GroupedNameValueCollectionKey, ZenmeDor.ValueType>(), adapters, dnAdapterId);
        }

        /// <summary>
        /// Displays an adapter DN template.
        /// </summary>
        /// <typeparam name="TModel">The type of the model.</typeparam>
        /// <param name="html">The HTML.</param>
        /// <param name="template">The template.</param>
        /// <param name="schema">The schema.</param>
        /// <param name="types">The field types.</param>
        /// <param name="adapters">The adapters.</param>
        /// <param name="dnAdapterId">The DN adapter id.</param>
        /// <returns>Returns the html for the DN template editor.</returns>
        public static MvcHtmlString DnTemplateFor<TModel>(this HtmlHelper<TModel> html, string template, IEntitySchemaConfiguration schema, IDictionary<GroupedNameValueCollectionKey, ZenmeDor.ValueType> types, IDictionary<Guid, string> adapters = null, Guid? dnAdapterId = null)
        {
            // A null schema is replaced with an empty one so the key lists below can be enumerated
            // without a null check.
            IEntitySchemaConfiguration schemaToRead = schema;
            if (schema == null)
            {
                schemaToRead = new EntitySchemaConfiguration();
            }

            // Only key fields typed as Binary are offered as full selections, each wrapped in
            // brackets, for example a key "objectGUID" becomes "[objectGUID]".
            var fields = schemaToRead.KeyIds.Keys.Where(value => types.ContainsKey(value) && types[value] == ZenmeDor.ValueType.Binary).Select(field => "[" + field + "]").ToArray();

            DistinguishedNameTemplateViewInformation incomingViewInformation = new DistinguishedNameTemplateViewInformation
            {
                Adapters = adapters,
                AvailableAttributes = Enum.GetNames(typeof(DNAttributeType)),
                AvailableFullSelections = fields,
                DistinguishedNameTemplate = template,
                DistinguishedNameAdapterId = dnAdapterId,
                AvailableValues = schemaToRead.KeyIds.Keys.Select(key => string.Format("[{0}]", key)).Concat(new[] { "@IdBID", "@Key" }).ToArray(),
            };

            // Wraps the prepared view information in a lambda so it can be passed to the
            // editor-template overload below.
            return DnTemplateFor(html, model => incomingViewInformation);
        }

        /// <summary>
        /// Displays an adapter DN template.
        /// </summary>
        /// <typeparam name="TModel">The type of the model.</typeparam>
        /// <param name="html">The HTML.</param>
        /// <param name="selector">The selector.</param>
        /// <returns>Returns the html for the DN template editor.</returns>
        public static MvcHtmlString DnTemplateFor<TModel>(this HtmlHelper<TModel> html, System.Linq.Expressions.Expression<Func<TModel, DistinguishedNameTemplateViewInformation>> selector)
        {
            return html.EditorFor(selector, "DistinguishedNameTemplate");
        }

        /// <summary>
        /// Displays the relationships transformation view.
        /// </summary>
        /// <typeparam name="TModel">The model type.</typeparam>
        /// <param name="html">The html helper.</param>
        /// <param name="selector">The selector.</param>
        /// <returns>Returns the html for the relationships view.</returns>
        public static MvcHtmlString RelationshipsFor<TModel>(this HtmlHelper<TModel> html, System.Linq.Expressions.Expression<Func<TModel, IRelationshipsTransformation>> selector)
        {
            return html.EditorFor(selector, "Relationships");
        }

        /// <summary>
        /// Renders the operations menu based on the specified url.
        /// </summary>
        /// <param name="html">The html helper.</param>
        /// <param name="urlHelper">The URL helper.</param>
        /// <param name="operationsMenuName">The operations menu name.</param>
        /// <param name="scriptedRouteValues">The route values to use when generating scripted links.</param>
        /// <param name="unscriptedRouteValues">The route values to use when generating unscripted links.</param>
        /// <param name="adapterId">The adapter id.</param>
        /// <param name="functionsMenuImageUrl">The url of the image shown for the functions menu.</param>
        /// <returns>Returns the operation menu.</returns>
        public static MvcHtmlString RenderAdapterOperationsMenu(this HtmlHelper html, UrlHelper urlHelper, string operationsMenuName, object scriptedRouteValues, object unscriptedRouteValues, Guid adapterId, string functionsMenuImageUrl)
        {
            // Renders an image button that opens the functions menu by script, with the
            // server-rendered menu inside noscript as the fallback.
            string alt = AdapterResources.AdapterFunctionsBtnTitle;
            // The element id joins the adapter id, so each adapter on a page gets its own menu
            // trigger.
            string functionsId = "functions_" + adapterId;
            string scriptedOperationsMenuUrl = urlHelper.Action(operationsMenuName, AdapterControllerName, scriptedRouteValues);
            // html.Action runs the child action now, so the unscripted menu is rendered
            // server-side even when script is available.
            MvcHtmlString unscriptedOperationsMenu = html.Action(operationsMenuName, AdapterControllerName, unscriptedRouteValues);
            string ajaxMenu = html.AjaxFunctionDialog(operationsMenuName, functionsId, scriptedOperationsMenuUrl);

            // The dialog markup is collected into ViewData under the menu name so the layout can
            // emit it once, outside this fragment.
            html.ViewData.AddListItem(operationsMenuName, ajaxMenu);

            // Resource text and the image url are concatenated without HTML encoding, so they must
            // already be markup-safe.
            string results = @"&nbsp;<span class=""scriptonly""><a href=""" + "javascript:;" + @"""><img src=""" + functionsMenuImageUrl + @""" title=""" + alt + @""" alt=""" + alt + @""" class=""OperationButton"" id=""" + functionsId + @""" /></a></span><noscript>" + unscriptedOperationsMenu + @"</noscript>";

            return new MvcHtmlString(results);
        }

        /// <summary>
        /// Same as the image variant, but the trigger is a span whose inner HTML is the supplied
        /// button text, inserted as given.
        /// </summary>
        public static MvcHtmlString RenderAdapterOperationsMenuByBtnText(this HtmlHelper html, UrlHelper urlHelper, string operationsMenuName, object scriptedRouteValues, object unscriptedRouteValues, Guid adapterId, string functionsMenuBtnTextHtmlStr)
        {
            string alt = AdapterResources.AdapterFunctionsBtnTitle;
            string functionsId = "functions_" + adapterId;
            string scriptedOperationsMenuUrl = urlHelper.Action(operationsMenuName, AdapterControllerName, scriptedRouteValues);
            MvcHtmlString unscriptedOperationsMenu = html.Action(operationsMenuName, AdapterControllerName, unscriptedRouteValues);
            string ajaxMenu = html.AjaxFunctionDialog(operationsMenuName, functionsId, scriptedOperationsMenuUrl);

            html.ViewData.AddListItem(operationsMenuName, ajaxMenu);

            string results = @"&nbsp;<span class=""scriptonly""><a href=""" + "javascript:;" + @"""><span title=""" + alt + @""" alt=""" + alt + @""" class=""OperationButton m-btn mini mini-form"" id=""" + functionsId + @""" >" + functionsMenuBtnTextHtmlStr + @"</span></a></span><noscript>" + unscriptedOperationsMenu + @"</noscript>";
            return new MvcHtmlString(results);
        }

        public static MvcHtmlString RenderAdapterOperationsMenu(this HtmlHelper html, UrlHelper urlHelper, Guid adapterId)
        {
            // showbuttons is true for the scripted dialog and false for the noscript fallback, so
            // each rendering can lay itself out differently.
            object scriptedRouteValues = new { adapterid = adapterId, showbuttons = true };
            object unscriptedRouteValues = new { adapterid = adapterId, showbuttons = false };

            return html.RenderAdapterOperationsMenuByBtnText(urlHelper, AdapterFunctionsMenuName, scriptedRouteValues, unscriptedRouteValues, adapterId, AdapterResources.AdapterFunctionsBtnText);
        }

        public static MvcHtmlString RenderAdaptersOperationsMenu(this HtmlHelper html, UrlHelper url, Guid? groupId)
        {
            // A fixed id means only one adapters menu can appear per page without clashing ids.
            const string functionsId = "functions_" + "adapters";
            string scriptedOperationsMenuUrl = url.Action("AdaptersFunctions", AdapterControllerName, new { showButtons = false, groupId = groupId });
            string ajaxMenu = html.AjaxFunctionDialog("AdaptersFunctions", functionsId, scriptedOperationsMenuUrl);

            html.ViewData.AddListItem("AdaptersFunctions", ajaxMenu);

            // The {0} slot holds the id attribute, so the scripted copy carries the menu id and
            // the noscript copy does not.
            var uiElementFormat = @"<span title=""" + Elmerio.Connect.Web.Extensions.AdapterResources.FunctionMenuBtnTitle + @""" alt=""" + Elmerio.Connect.Web.Extensions.AdapterResources.FunctionMenuBtnTitle + @""" class=""OperationButton m-btn mini mini-form"" {0} >" + Elmerio.Connect.Web.Extensions.AdapterResources.FunctionMenuBtnText + @"</span>";
            var uiElementWithMenu = string.Format(uiElementFormat, @"id=""" + functionsId + @"""");
            var uiElement = string.Format(uiElementFormat, @"");
            // The noscript fallback links straight to the scripted menu url, whose route values
            // set showButtons to false.
            var results = @"<span>&nbsp;<span class=""scriptonly""><a href=""" + "javascript:;" + @""">" + uiElementWithMenu + @"</a></span><noscript><a href=""" + scriptedOperationsMenuUrl + @"""/>" + uiElement + @"</a></noscript></span>";

            return new MvcHtmlString(results);
        }

        /// <summary>
        /// Reuses the adapter menu renderer with the transformation id, so the element id becomes
        /// "functions_" plus the transformation id.
        /// </summary>
        public static MvcHtmlString RenderTransformationsFunctionsMenu(this HtmlHelper html, UrlHelper urlHelper, Guid transformationId, Guid adapterId)
        {
            object scriptedRouteValues = new { transformationId = transformationId, adapterId = adapterId, showbuttons = true };
            object unscriptedRouteValues = new { transformationId = transformationId, adapterId = adapterId, showbuttons = false };

            return html.RenderAdapterOperationsMenuByBtnText(urlHelper, TransformationFunctionsMenuName, scriptedRouteValues, unscriptedRouteValues, transformationId, AdapterResources.AdapterFunctionsBtnText);
        }
    }
}
