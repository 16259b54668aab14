namespace ZenmeDor.Web
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Linq.Expressions;
    using System.Text;
    using System.Web;
    using System.Web.Mvc;
    using System.Web.Mvc.Html;
    using System.Web.Routing;

    /// <summary>
    /// Form, field, list and dialog helpers of the web pages (forms with their submit button,
    /// fields with label, hint and validation message, enum drop-downs, refreshed page parts).
    /// </summary>
    public static class FormHelperExtensions
    {
        /// <summary>
        /// Opens a form; disposing the result writes its submit button and closes it.
        /// </summary>
        /// <param name="htmlHelper">The HTML helper.</param>
        /// <param name="beginForm">Opens the form (an Html.BeginForm call).</param>
        /// <param name="submitText">The text of the submit button.</param>
        /// <param name="formId">The id of the form.</param>
        /// <param name="submitAltText">The tooltip of the submit button.</param>
        /// <param name="submitClass">Extra CSS classes of the submit button.</param>
        /// <returns>The open form.</returns>
        public static IDisposable DecorateForm(this HtmlHelper htmlHelper, Func<MvcForm> beginForm, string submitText, string formId, string submitAltText, string submitClass = null)
        {
            if (htmlHelper == null)
            {
                throw new ArgumentNullException("htmlHelper");
            }

            if (beginForm == null)
            {
                throw new ArgumentNullException("beginForm");
            }

            var form = beginForm();
            var writer = htmlHelper.ViewContext.Writer;
            writer.Write("<div class=\"form-body\">");
            return new EndAction(() =>
            {
                writer.Write("</div><div class=\"form-actions\">");
                var button = new TagBuilder("input");
                button.MergeAttribute("type", "submit");
                button.MergeAttribute("value", submitText ?? string.Empty);
                button.MergeAttribute("title", submitAltText ?? string.Empty);
                button.MergeAttribute("id", (formId ?? "Form") + "Submit");
                button.AddCssClass("m-btn");
                if (!string.IsNullOrEmpty(submitClass))
                {
                    button.AddCssClass(submitClass);
                }

                writer.Write(button.ToString(TagRenderMode.SelfClosing));
                writer.Write("</div>");
                form.EndForm();
            });
        }

        /// <summary>
        /// Opens the block of one field: its label; disposing the result writes the field's hint
        /// (from the "hint", "hintMessage" or "DescriptionText" member of <paramref name="metaData"/>)
        /// and validation message and closes the block.
        /// </summary>
        /// <typeparam name="TModel">The model type.</typeparam>
        /// <typeparam name="TProperty">The field type.</typeparam>
        /// <param name="htmlHelper">The HTML helper.</param>
        /// <param name="expression">The field.</param>
        /// <param name="metaData">An object whose members give the hint.</param>
        /// <param name="htmlAttributes">Attributes of the block.</param>
        /// <returns>The open block.</returns>
        public static IDisposable MetaDataFor<TModel, TProperty>(this HtmlHelper<TModel> htmlHelper, Expression<Func<TModel, TProperty>> expression, object metaData, object htmlAttributes = null)
        {
            if (htmlHelper == null)
            {
                throw new ArgumentNullException("htmlHelper");
            }

            var writer = htmlHelper.ViewContext.Writer;
            var block = new TagBuilder("div");
            block.MergeAttributes(HtmlHelper.AnonymousObjectToHtmlAttributes(htmlAttributes));
            block.AddCssClass("form-fieldset");
            writer.Write(block.ToString(TagRenderMode.StartTag));
            writer.Write(htmlHelper.LabelFor(expression).ToHtmlString());
            return new EndAction(() =>
            {
                var values = HtmlHelper.AnonymousObjectToHtmlAttributes(metaData);
                var hint = values.Where(pair => string.Equals(pair.Key, "hint", StringComparison.OrdinalIgnoreCase) || string.Equals(pair.Key, "hintMessage", StringComparison.OrdinalIgnoreCase) || string.Equals(pair.Key, "DescriptionText", StringComparison.OrdinalIgnoreCase))
                                 .Select(pair => Convert.ToString(pair.Value))
                                 .FirstOrDefault(text => !string.IsNullOrEmpty(text));
                if (hint != null)
                {
                    writer.Write("<span class=\"form-hint\">" + HttpUtility.HtmlEncode(hint) + "</span>");
                }

                var validation = htmlHelper.ValidationMessageFor(expression);
                if (validation != null)
                {
                    writer.Write(validation.ToHtmlString());
                }

                writer.Write(block.ToString(TagRenderMode.EndTag));
            });
        }

        /// <summary>
        /// Gives the page title.
        /// </summary>
        /// <param name="htmlHelper">The HTML helper.</param>
        /// <param name="title">The title of the page.</param>
        /// <returns>The title.</returns>
        public static string Title(this HtmlHelper htmlHelper, string title)
        {
            return title ?? string.Empty;
        }

        /// <summary>
        /// A drop-down of the values of an enum field.
        /// </summary>
        /// <typeparam name="TModel">The model type.</typeparam>
        /// <typeparam name="TEnum">The enum type.</typeparam>
        /// <param name="htmlHelper">The HTML helper.</param>
        /// <param name="expression">The field.</param>
        /// <returns>The drop-down.</returns>
        public static MvcHtmlString EnumDropDownList<TModel, TEnum>(this HtmlHelper<TModel> htmlHelper, Expression<Func<TModel, TEnum>> expression)
        {
            return EnumDropDownList(htmlHelper, expression, Enum.GetValues(typeof(TEnum)).Cast<TEnum>(), null);
        }

        /// <summary>
        /// A drop-down of some values of an enum field.
        /// </summary>
        /// <typeparam name="TModel">The model type.</typeparam>
        /// <typeparam name="TEnum">The enum type.</typeparam>
        /// <param name="htmlHelper">The HTML helper.</param>
        /// <param name="expression">The field.</param>
        /// <param name="values">The values offered.</param>
        /// <param name="htmlAttributes">Attributes of the drop-down.</param>
        /// <returns>The drop-down.</returns>
        public static MvcHtmlString EnumDropDownList<TModel, TEnum>(this HtmlHelper<TModel> htmlHelper, Expression<Func<TModel, TEnum>> expression, IEnumerable<TEnum> values, object htmlAttributes)
        {
            if (htmlHelper == null)
            {
                throw new ArgumentNullException("htmlHelper");
            }

            var metadata = ModelMetadata.FromLambdaExpression(expression, htmlHelper.ViewData);
            var selected = metadata.Model == null ? null : metadata.Model.ToString();
            var items = (values ?? Enumerable.Empty<TEnum>()).Select(value => new SelectListItem { Text = value.ToString(), Value = value.ToString(), Selected = value.ToString() == selected });
            return htmlHelper.DropDownListFor(expression, items, htmlAttributes);
        }

        /// <summary>
        /// Writes the items of a list kept in view data (see RenderExtensions.AddListItem).
        /// </summary>
        /// <param name="htmlHelper">The HTML helper.</param>
        /// <param name="viewData">The view data holding the list.</param>
        /// <param name="key">The list name.</param>
        /// <returns>The items.</returns>
        public static MvcHtmlString RetrieveListItems(this HtmlHelper htmlHelper, ViewDataDictionary viewData, string key)
        {
            return viewData.RetrieveListItems(key);
        }

        /// <summary>
        /// Renders a part of the page that an action of a controller fills and refreshes every
        /// <paramref name="timeout"/> milliseconds, with script callbacks run around each load.
        /// </summary>
        /// <param name="htmlHelper">The HTML helper.</param>
        /// <param name="urlHelper">The URL helper.</param>
        /// <param name="id">The id of the part.</param>
        /// <param name="timeout">The refresh interval in milliseconds.</param>
        /// <param name="actionName">The action filling the part.</param>
        /// <param name="controllerName">The controller of the action.</param>
        /// <param name="onLoading">The script function run before each load.</param>
        /// <param name="onLoaded">The script function run after each load.</param>
        /// <returns>The part.</returns>
        public static MvcHtmlString ActionRefresh(this HtmlHelper htmlHelper, UrlHelper urlHelper, string id, int timeout, string actionName, string controllerName, string onLoading, string onLoaded)
        {
            return htmlHelper.ActionRefresh(urlHelper, id, timeout, actionName, controllerName, null, null, onLoading, onLoaded);
        }

        private sealed class EndAction : IDisposable
        {
            private Action _End;

            public EndAction(Action end)
            {
                _End = end;
            }

            public void Dispose()
            {
                var end = _End;
                _End = null;
                if (end != null)
                {
                    end();
                }
            }
        }
    }
}
