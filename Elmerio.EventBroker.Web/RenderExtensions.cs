using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Linq.Expressions;
using System.Web;
using System.Web.Mvc;
using System.Web.Mvc.Html;
using System.Web.Routing;

namespace Elmerio.EventBroker.Web
{
    /// <summary>
    /// Html helpers used with razor views
    /// </summary>
    public static class RenderExtensions
    {
        /// <summary>
        /// The label tag name.
        /// </summary>
        private const string LabelTagName = "label";

        /// <summary>
        /// The for attribute name.
        /// </summary>
        private const string ForAttributeName = "for";

        /// <summary>
        /// The class attribute name.
        /// </summary>
        private const string ClassAttributeName = "class";

        /// <summary>
        /// The tooltip class.
        /// </summary>
        private const string TooltipClass = "Tooltip";

        /// <summary>
        /// The title attribute name.
        /// </summary>
        private const string TitleAttributeName = "title";

        /// <summary>
        /// The alt attribute name.
        /// </summary>
        private const string AltAttributeName = "alt";

        /// <summary>
        /// Displays the alert message.
        /// </summary>
        /// <param name="htmlHelper">The HTML helper.</param>
        /// <param name="urlHelper">The URL helper.</param>
        /// <param name="alertInformation">The alert information.</param>
        /// <returns>
        /// Rendered alert message
        /// </returns>
        public static IHtmlString DisplayAlertMessage(this HtmlHelper htmlHelper, UrlHelper urlHelper, Elmerio.Product.EventBroker.AlertInformation alertInformation)
        {
            // All rendering of the alert is handed to AlertMessages.ShowMessage, and its result is
            // returned unchanged.
            return AlertMessages.ShowMessage(htmlHelper, urlHelper, alertInformation);
        }

        /// <summary>
        /// Determines whether the user is in the specified role.
        /// </summary>
        /// <param name="htmlHelper">The HTML helper.</param>
        /// <param name="roleName">The role name.</param>
        /// <returns>
        ///   <c>true</c> if the user is in the specified role; otherwise, <c>false</c>.
        /// </returns>
        public static bool IsInRole(this HtmlHelper htmlHelper, string roleName)
        {
            // The role check reads HttpContext.Current, not the helper's own view context, so it
            // needs a live request on the current thread.
            return HttpContext.Current.User.IsInRole(roleName);
        }

        /// <summary>
        /// Encodes the text split on new lines
        /// </summary>
        /// <param name="htmlHelper">The HTML helper.</param>
        /// <param name="text">The text.</param>
        /// <returns>Encoded text</returns>
        public static string EncodeTextSplitLines(this HtmlHelper htmlHelper, string text)
        {
            // The text is encoded before the line breaks are inserted, so the inserted br tags are
            // not escaped. Only Environment.NewLine is replaced, so on Windows a bare "\n" is left
            // as it is.
            string encodededString = htmlHelper.Encode(text);
            return encodededString.Replace(Environment.NewLine, "<br />");
        }

        /// <summary>
        /// Displays timestamp in local time
        /// </summary>
        /// <param name="htmlHelper">The HTML helper.</param>
        /// <param name="timeStamp">The time stamp.</param>
        /// <returns>
        /// Timestamp
        /// </returns>
        public static DateTime LocalTime(this HtmlHelper htmlHelper, DateTime timeStamp)
        {
            // The conversion uses the server's time zone, not the browser's. A value whose Kind is
            // Unspecified is treated as UTC, and one whose Kind is already Local is returned
            // unchanged.
            return timeStamp.ToLocalTime();
        }

        /// <summary>
        /// Add to a list in view data
        /// </summary>
        /// <param name="viewDataDictionary">The view data dictionary.</param>
        /// <param name="key">The key.</param>
        /// <param name="value">The value.</param>
        public static void AddListItem(this ViewDataDictionary viewDataDictionary, string key, object value)
        {
            object list;
            // The list is created and stored on first use, so later calls with the same key add to
            // the same instance. If the key already holds something other than an IList<object>,
            // the cast below throws an InvalidCastException.
            if (!viewDataDictionary.TryGetValue(key, out list))
            {
                list = new System.Collections.Generic.List<object>();
                viewDataDictionary.Add(key, list);
            }

            System.Collections.Generic.IList<object> objectList = (System.Collections.Generic.IList<object>)list;
            objectList.Add(value);
        }

        /// <summary>
        /// Retrieves the list items from view data
        /// </summary>
        /// <param name="viewDataDictionary">The view data dictionary.</param>
        /// <param name="key">The key.</param>
        /// <returns>
        /// HTML string of list items
        /// </returns>
        public static MvcHtmlString RetrieveListItems(this ViewDataDictionary viewDataDictionary, string key)
        {
            object list;
            // A missing key yields an empty list that is not stored, so reading never adds the key
            // to the view data.
            if (!viewDataDictionary.TryGetValue(key, out list))
            {
                list = new System.Collections.Generic.List<object>();
            }

            System.Collections.Generic.IList<object> objectList = (System.Collections.Generic.IList<object>)list;

            // Items are joined with new lines and emitted without encoding, so every item must
            // already be valid markup. A null item becomes an empty string.
            return new MvcHtmlString(string.Join(Environment.NewLine, objectList.Select(Convert.ToString)));
        }

        /// <summary>
        /// Refreshes a partial view when it is rendered
        /// </summary>
        /// <param name="htmlHelper">The HTML helper.</param>
        /// <param name="urlHelper">The URL helper.</param>
        /// <param name="id">The HTML id for the encapsulating element.</param>
        /// <param name="timeout">How long to wait before refreshing the element in milliseconds. For example 30000 is 30 seconds.</param>
        /// <param name="actionName">Name of the action.</param>
        /// <returns>
        /// Encapsulating HTML for the embedded action
        /// </returns>
        public static MvcHtmlString ActionRefresh(this HtmlHelper htmlHelper, UrlHelper urlHelper, string id, int timeout, string actionName)
        {
            // Each public overload packs its action, controller and route arguments into a
            // matching pair of HtmlHelper and UrlHelper calls, so the rendered markup and the
            // refresh URL stay in step.
            return ActionRefresh(htmlHelper, urlHelper, htmlHelperAction => htmlHelperAction.Action(actionName), urlHelperAction => urlHelperAction.Action(actionName), id, timeout);
        }

        /// <summary>
        /// Refreshes a partial view when it is rendered
        /// </summary>
        /// <param name="htmlHelper">The HTML helper.</param>
        /// <param name="urlHelper">The URL helper.</param>
        /// <param name="id">The HTML id for the encapsulating element.</param>
        /// <param name="timeout">How long to wait before refreshing the element in milliseconds. For example 30000 is 30 seconds.</param>
        /// <param name="actionName">Name of the action.</param>
        /// <param name="routeValues">The route values.</param>
        /// <returns>
        /// Encapsulating HTML for the embedded action
        /// </returns>
        public static MvcHtmlString ActionRefresh(this HtmlHelper htmlHelper, UrlHelper urlHelper, string id, int timeout, string actionName, object routeValues)
        {
            return ActionRefresh(htmlHelper, urlHelper, htmlHelperAction => htmlHelperAction.Action(actionName, routeValues), urlHelperAction => urlHelperAction.Action(actionName, routeValues), id, timeout);
        }

        /// <summary>
        /// Refreshes a partial view when it is rendered
        /// </summary>
        /// <param name="htmlHelper">The HTML helper.</param>
        /// <param name="urlHelper">The URL helper.</param>
        /// <param name="id">The HTML id for the encapsulating element.</param>
        /// <param name="timeout">How long to wait before refreshing the element in milliseconds. For example 30000 is 30 seconds.</param>
        /// <param name="actionName">Name of the action.</param>
        /// <param name="controllerName">Name of the controller.</param>
        /// <returns>
        /// Encapsulating HTML for the embedded action
        /// </returns>
        public static MvcHtmlString ActionRefresh(this HtmlHelper htmlHelper, UrlHelper urlHelper, string id, int timeout, string actionName, string controllerName)
        {
            return ActionRefresh(htmlHelper, urlHelper, htmlHelperAction => htmlHelperAction.Action(actionName, controllerName), urlHelperAction => urlHelperAction.Action(actionName, controllerName), id, timeout);
        }

        /// <summary>
        /// Refreshes a partial view when it is rendered
        /// </summary>
        /// <param name="htmlHelper">The HTML helper.</param>
        /// <param name="urlHelper">The URL helper.</param>
        /// <param name="id">The HTML id for the encapsulating element.</param>
        /// <param name="timeout">How long to wait before refreshing the element in milliseconds. For example 30000 is 30 seconds.</param>
        /// <param name="actionName">Name of the action.</param>
        /// <param name="routeValues">The route values.</param>
        /// <returns>
        /// Encapsulating HTML for the embedded action
        /// </returns>
        public static MvcHtmlString ActionRefresh(this HtmlHelper htmlHelper, UrlHelper urlHelper, string id, int timeout, string actionName, RouteValueDictionary routeValues)
        {
            return ActionRefresh(htmlHelper, urlHelper, htmlHelperAction => htmlHelperAction.Action(actionName, routeValues), urlHelperAction => urlHelperAction.Action(actionName, routeValues), id, timeout);
        }

        /// <summary>
        /// Refreshes a partial view when it is rendered
        /// </summary>
        /// <param name="htmlHelper">The HTML helper.</param>
        /// <param name="urlHelper">The URL helper.</param>
        /// <param name="id">The HTML id for the encapsulating element.</param>
        /// <param name="timeout">How long to wait before refreshing the element in milliseconds. For example 30000 is 30 seconds.</param>
        /// <param name="actionName">Name of the action.</param>
        /// <param name="controllerName">Name of the controller.</param>
        /// <param name="routeValues">The route values.</param>
        /// <returns>
        /// Encapsulating HTML for the embedded action
        /// </returns>
        public static MvcHtmlString ActionRefresh(this HtmlHelper htmlHelper, UrlHelper urlHelper, string id, int timeout, string actionName, string controllerName, RouteValueDictionary routeValues)
        {
            return ActionRefresh(htmlHelper, urlHelper, htmlHelperAction => htmlHelperAction.Action(actionName, controllerName, routeValues), urlHelperAction => urlHelperAction.Action(actionName, controllerName, routeValues), id, timeout);
        }

        /// <summary>
        /// Refreshes a partial view when it is rendered
        /// </summary>
        /// <param name="htmlHelper">The HTML helper.</param>
        /// <param name="urlHelper">The URL helper.</param>
        /// <param name="id">The HTML id for the encapsulating element.</param>
        /// <param name="timeout">How long to wait before refreshing the element in milliseconds. For example 30000 is 30 seconds.</param>
        /// <param name="actionName">Name of the action.</param>
        /// <param name="controllerName">Name of the controller.</param>
        /// <param name="routeValues">The route values.</param>
        /// <returns>
        /// Encapsulating HTML for the embedded action
        /// </returns>
        public static MvcHtmlString ActionRefresh(this HtmlHelper htmlHelper, UrlHelper urlHelper, string id, int timeout, string actionName, string controllerName, object routeValues)
        {
            return ActionRefresh(htmlHelper, urlHelper, htmlHelperAction => htmlHelperAction.Action(actionName, controllerName, routeValues), urlHelperAction => urlHelperAction.Action(actionName, controllerName, routeValues), id, timeout);
        }

        /// <summary>
        /// Internal Enum Drop Down list
        /// </summary>
        /// <typeparam name="TModel">The model type to be passed to the HTML helper.</typeparam>
        /// <typeparam name="TEnum">The enum type to display.</typeparam>
        /// <param name="htmlHelper">The HTML helper.</param>
        /// <param name="expression">An expression that identifies the property to display.</param>
        /// <param name="listFunction">The function that will return the required HTML for the list.</param>
        /// <returns>
        /// An HTML select element of the Enum values
        /// </returns>
        [SuppressMessage("Microsoft.Usage", "CA2241:ProvideCorrectArgumentsToFormattingMethods", Justification = "Because this overload is funcy inside")]
        private static MvcHtmlString InternalEnumDropDownList<TModel, TEnum>(HtmlHelper<TModel> htmlHelper, Expression<Func<TModel, TEnum>> expression, Func<HtmlHelper<TModel>, IEnumerable<SelectListItem>, MvcHtmlString> listFunction)
        {
            // Enum.GetValues returns one entry per member name, so two names sharing one value
            // show up twice. The Distinct call at the point of use keeps one option for that
            // value, and its text is whatever ToString gives for that value.
            var values = from TEnum enumValue in Enum.GetValues(typeof(TEnum)) select enumValue;
            TEnum selectedValue = default(TEnum);
            // When the view has no model, default(TEnum) is used as the selection, so a member
            // whose value is 0, if there is one, comes up selected.
            if (!object.Equals(htmlHelper.ViewData.Model, null))
            {
                // The expression is compiled on every call, once per rendered control.
                selectedValue = expression.Compile().Invoke(htmlHelper.ViewData.Model);
            }
            
            var items = GetEnumSelectItems<TEnum>(values.Distinct(), selectedValue);
            return listFunction(htmlHelper, items);
        }

        /// <summary>
        /// Enums the drop down list.
        /// </summary>
        /// <typeparam name="TModel">The model type to be passed to the HTML helper.</typeparam>
        /// <typeparam name="TEnum">The enum type to display.</typeparam>
        /// <param name="htmlHelper">The HTML helper.</param>
        /// <param name="expression">An expression that identifies the property to display.</param>
        /// <returns>An HTML select element of the Enum values</returns>
        public static MvcHtmlString EnumDropDownList<TModel, TEnum>(this HtmlHelper<TModel> htmlHelper, Expression<Func<TModel, TEnum>> expression)
        {
            return InternalEnumDropDownList(htmlHelper, expression, (helper, items) => htmlHelper.DropDownListFor(expression, items));
        }

        /// <summary>
        /// Enums the drop down list.
        /// </summary>
        /// <typeparam name="TModel">The model type to be passed to the HTML helper.</typeparam>
        /// <typeparam name="TEnum">The enum type to display.</typeparam>
        /// <param name="htmlHelper">The HTML helper.</param>
        /// <param name="expression">An expression that identifies the property to display.</param>
        /// <param name="htmlAttributes">An object that contains the HTML attributes to set for the element.</param>
        /// <returns>An HTML select element of the Enum values</returns>
        public static MvcHtmlString EnumDropDownList<TModel, TEnum>(this HtmlHelper<TModel> htmlHelper, Expression<Func<TModel, TEnum>> expression, object htmlAttributes)
        {
            return InternalEnumDropDownList(htmlHelper, expression, (helper, items) => htmlHelper.DropDownListFor(expression, items, htmlAttributes));
        }

        /// <summary>
        /// Enums the drop down list.
        /// </summary>
        /// <typeparam name="TModel">The model type to be passed to the HTML helper.</typeparam>
        /// <typeparam name="TEnum">The enum type to display.</typeparam>
        /// <param name="htmlHelper">The HTML helper.</param>
        /// <param name="expression">An expression that identifies the property to display.</param>
        /// <param name="htmlAttributes">A dictionary that contains the HTML attributes to set for the element.</param>
        /// <returns>An HTML select element of the Enum values</returns>
        public static MvcHtmlString EnumDropDownList<TModel, TEnum>(this HtmlHelper<TModel> htmlHelper, Expression<Func<TModel, TEnum>> expression, IDictionary<string, object> htmlAttributes)
        {
            return InternalEnumDropDownList(htmlHelper, expression, (helper, items) => htmlHelper.DropDownListFor(expression, items, htmlAttributes));
        }

        /// <summary>
        /// Internal enum list box for
        /// </summary>
        /// <typeparam name="TModel">The type of the model.</typeparam>
        /// <typeparam name="TEnum">The type of the enum.</typeparam>
        /// <param name="htmlHelper">The HTML helper.</param>
        /// <param name="expression">An expression that identifies the property to display.</param>
        /// <param name="listFunction">The function that will return the required HTML for the list.</param>
        /// <returns>
        /// An HTML select element of the Enum values
        /// </returns>
        [SuppressMessage("Microsoft.Usage", "CA2241:ProvideCorrectArgumentsToFormattingMethods", Justification = "Because this overload is funcy inside")]
        private static MvcHtmlString InternalEnumListBox<TModel, TEnum>(HtmlHelper<TModel> htmlHelper, Expression<Func<TModel, IEnumerable<TEnum>>> expression, Func<HtmlHelper<TModel>, IEnumerable<SelectListItem>, MvcHtmlString> listFunction)
        {
            var values = from TEnum enumValue in Enum.GetValues(typeof(TEnum)) select enumValue;
            // The empty list means nothing is selected when there is no model.
            IEnumerable<TEnum> selectedValue = new System.Collections.Generic.List<TEnum>();
            if (!object.Equals(htmlHelper.ViewData.Model, null))
            {
                selectedValue = expression.Compile().Invoke(htmlHelper.ViewData.Model);
            }

            var items = GetEnumSelectItems<TEnum>(values.Distinct(), selectedValue);
            return listFunction(htmlHelper, items);
        }

        /// <summary>
        /// Enums the list box.
        /// </summary>
        /// <typeparam name="TModel">The type of the model.</typeparam>
        /// <typeparam name="TEnum">The type of the enum.</typeparam>
        /// <param name="htmlHelper">The HTML helper.</param>
        /// <param name="expression">An expression that identifies the property to display.</param>
        /// <returns>An HTML select element of the enum values</returns>
        public static MvcHtmlString EnumListBox<TModel, TEnum>(this HtmlHelper<TModel> htmlHelper, Expression<Func<TModel, IEnumerable<TEnum>>> expression)
        {
            return InternalEnumListBox(htmlHelper, expression, (helper, items) => htmlHelper.ListBoxFor(expression, items));
        }

        /// <summary>
        /// Enums the list box.
        /// </summary>
        /// <typeparam name="TModel">The type of the model.</typeparam>
        /// <typeparam name="TEnum">The type of the enum.</typeparam>
        /// <param name="htmlHelper">The HTML helper.</param>
        /// <param name="expression">An expression that identifies the property to display.</param>
        /// <param name="htmlAttributes">An object that contains the HTML attributes to set for the element.</param>
        /// <returns>An HTML select element of the Enum values</returns>
        public static MvcHtmlString EnumListBox<TModel, TEnum>(this HtmlHelper<TModel> htmlHelper, Expression<Func<TModel, IEnumerable<TEnum>>> expression, object htmlAttributes)
        {
            return InternalEnumListBox(htmlHelper, expression, (helper, items) => htmlHelper.ListBoxFor(expression, items, htmlAttributes));
        }

        /// <summary>
        /// Enums the list box.
        /// </summary>
        /// <typeparam name="TModel">The type of the model.</typeparam>
        /// <typeparam name="TEnum">The type of the enum.</typeparam>
        /// <param name="htmlHelper">The HTML helper.</param>
        /// <param name="expression">An expression that identifies the property to display.</param>
        /// <param name="htmlAttributes">A dictionary that contains the HTML attributes to set for the element.</param>
        /// <returns>An HTML select element of the Enum values</returns>
        public static MvcHtmlString EnumListBox<TModel, TEnum>(this HtmlHelper<TModel> htmlHelper, Expression<Func<TModel, IEnumerable<TEnum>>> expression, IDictionary<string, object> htmlAttributes)
        {
            return InternalEnumListBox(htmlHelper, expression, (helper, items) => htmlHelper.ListBoxFor(expression, items, htmlAttributes));
        }

        /// <summary>
        /// Internal flags enum list box
        /// </summary>
        /// <typeparam name="TModel">The type of the model.</typeparam>
        /// <typeparam name="TEnum">The type of the enum.</typeparam>
        /// <param name="htmlHelper">The HTML helper.</param>
        /// <param name="expression">An expression that identifies the property to display.</param>
        /// <param name="listFunction">The function that will return the required HTML for the list.</param>
        /// <returns>
        /// An HTML select element of the Enum values
        /// </returns>
        [SuppressMessage("Microsoft.Usage", "CA2241:ProvideCorrectArgumentsToFormattingMethods", Justification = "Because this overload is funcy inside")]
        private static MvcHtmlString InternalFlagsEnumListBox<TModel, TEnum>(this HtmlHelper<TModel> htmlHelper, Expression<Func<TModel, TEnum>> expression, Func<HtmlHelper<TModel>, IEnumerable<SelectListItem>, MvcHtmlString> listFunction)
        {
            // The values and the selection are read the same way as for the single-value
            // drop-down. Only the rule for marking items selected differs, and that rule is in
            // GetFlagsEnumSelectItems.
            var values = from TEnum enumValue in Enum.GetValues(typeof(TEnum)) select enumValue;
            TEnum selectedValue = default(TEnum);
            if (!object.Equals(htmlHelper.ViewData.Model, null))
            {
                selectedValue = expression.Compile().Invoke(htmlHelper.ViewData.Model);
            }
            
            var items = GetFlagsEnumSelectItems<TEnum>(values.Distinct(), selectedValue);
            return listFunction(htmlHelper, items);
        }

        /// <summary>
        /// Flagses the enum list box.
        /// </summary>
        /// <typeparam name="TModel">The type of the model.</typeparam>
        /// <typeparam name="TEnum">The type of the enum.</typeparam>
        /// <param name="htmlHelper">The HTML helper.</param>
        /// <param name="expression">An expression that identifies the property to display.</param>
        /// <returns>An HTML select element of the enum values</returns>
        public static MvcHtmlString FlagsEnumListBox<TModel, TEnum>(this HtmlHelper<TModel> htmlHelper, Expression<Func<TModel, IEnumerable<TEnum>>> expression)
        {
            return InternalEnumListBox(htmlHelper, expression, (helper, items) => htmlHelper.ListBoxFor(expression, items));
        }

        /// <summary>
        /// Flagses the enum list box.
        /// </summary>
        /// <typeparam name="TModel">The type of the model.</typeparam>
        /// <typeparam name="TEnum">The type of the enum.</typeparam>
        /// <param name="htmlHelper">The HTML helper.</param>
        /// <param name="expression">An expression that identifies the property to display.</param>
        /// <param name="htmlAttributes">An object that contains the HTML attributes to set for the element.</param>
        /// <returns>An HTML select element of the Enum values</returns>
        public static MvcHtmlString FlagsEnumListBox<TModel, TEnum>(this HtmlHelper<TModel> htmlHelper, Expression<Func<TModel, IEnumerable<TEnum>>> expression, object htmlAttributes)
        {
            return InternalEnumListBox(htmlHelper, expression, (helper, items) => htmlHelper.ListBoxFor(expression, items, htmlAttributes));
        }

        /// <summary>
        /// Flagses the enum list box.
        /// </summary>
        /// <typeparam name="TModel">The type of the model.</typeparam>
        /// <typeparam name="TEnum">The type of the enum.</typeparam>
        /// <param name="htmlHelper">The HTML helper.</param>
        /// <param name="expression">An expression that identifies the property to display.</param>
        /// <param name="htmlAttributes">A dictionary that contains the HTML attributes to set for the element.</param>
        /// <returns>An HTML select element of the Enum values</returns>
        public static MvcHtmlString FlagsEnumListBox<TModel, TEnum>(this HtmlHelper<TModel> htmlHelper, Expression<Func<TModel, IEnumerable<TEnum>>> expression, IDictionary<string, object> htmlAttributes)
        {
            return InternalEnumListBox(htmlHelper, expression, (helper, items) => htmlHelper.ListBoxFor(expression, items, htmlAttributes));
        }

        /// <summary>
        /// Gets the select items for a list of enum values
        /// </summary>
        /// <typeparam name="TEnum">The enum to get values for</typeparam>
        /// <param name="enumValues">The enum values.</param>
        /// <param name="selectedValue">The value to select.</param>
        /// <returns>An IEnumerable Enum select items</returns>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "1", Justification = "Internal static method, does not need to be validated")]
        private static IEnumerable<SelectListItem> GetEnumSelectItems<TEnum>(IEnumerable<TEnum> enumValues, TEnum selectedValue)
        {
            // Equals compares the boxed enum values, so only the exact value is selected. Combined
            // flag values never match a single member here.
            return enumValues.Select(enumValue => new SelectListItem
            {
                Text = enumValue.ToString(),
                Value = enumValue.ToString(),
                Selected = enumValue.Equals(selectedValue)
            });
        }

        /// <summary>
        /// Gets the flags enum select items.
        /// </summary>
        /// <typeparam name="TEnum">The type of the enum.</typeparam>
        /// <param name="enumValues">The enum values.</param>
        /// <param name="selectedValue">The selected value.</param>
        /// <returns>An IEnumerable Enum select items</returns>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "1", Justification = "Internal static method, does not need to be validated")]
        private static IEnumerable<SelectListItem> GetFlagsEnumSelectItems<TEnum>(IEnumerable<TEnum> enumValues, TEnum selectedValue)
        {
            // A flag value is marked selected when all of its bits are set in the selected value.
            // For example, with Read = 1, Write = 2 and a selected value of 3, both are selected,
            // while with a selected value of 1 only Read is. A member whose value is 0 is always
            // selected, because x & 0 == 0.
            return enumValues.Select(enumValue => new SelectListItem
            {
                Text = enumValue.ToString(),
                Value = enumValue.ToString(),
                Selected = (Convert.ToInt32(enumValue) & Convert.ToInt32(selectedValue)) == Convert.ToInt32(enumValue)
            });
        }

        /// <summary>
        /// Gets the enum select items.
        /// </summary>
        /// <typeparam name="TEnum">The type of the enum.</typeparam>
        /// <param name="enumValues">The enum values.</param>
        /// <param name="selectedValue">The selected value.</param>
        /// <returns>An IEnumerable Enum select items</returns>
        private static IEnumerable<SelectListItem> GetEnumSelectItems<TEnum>(IEnumerable<TEnum> enumValues, IEnumerable<TEnum> selectedValue)
        {
            // A null selection gives a list with nothing selected instead of an exception. An
            // empty selection does the same.
            return enumValues.Select(enumValue => new SelectListItem
            {
                Text = enumValue.ToString(),
                Value = enumValue.ToString(),
                Selected = selectedValue == null ? false : selectedValue.Contains(enumValue)
            });
        }

        /// <summary>
        /// Dictionaries the drop down list.
        /// </summary>
        /// <typeparam name="TModel">The model type to be passed to the HTML helper.</typeparam>
        /// <typeparam name="TKey">The type of the key.</typeparam>
        /// <typeparam name="TValue">The type of the value.</typeparam>
        /// <param name="htmlHelper">The html helper.</param>
        /// <param name="expression">The expression.</param>
        /// <param name="dictionary">The dictionary.</param>
        /// <param name="htmlAttributes">The HTML attributes.</param>
        /// <returns>Rendered HTML</returns>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "1", Justification = "Static, internal class, does not need arguments validation")]
        public static MvcHtmlString DictionaryDropDownList<TModel, TKey, TValue>(this HtmlHelper<TModel> htmlHelper, Expression<Func<TModel, string>> expression, System.Collections.Generic.Dictionary<TKey, TValue> dictionary, object htmlAttributes)
        {
            // Without a model the selected key stays empty, which selects no option.
            string selectedKey = string.Empty;
            if (!object.Equals(htmlHelper.ViewData.Model, null))
            {
                selectedKey = expression.Compile().Invoke(htmlHelper.ViewData.Model);
            }

            // The option text is the dictionary key and the submitted value is the dictionary
            // value. The selection is found by comparing the key with the model's string, so a
            // match is only possible when the keys are strings. An empty or whitespace selection
            // marks nothing as selected.
            IEnumerable<SelectListItem> items = dictionary.Select<System.Collections.Generic.KeyValuePair<TKey, TValue>, SelectListItem>(pair => new SelectListItem { Text = pair.Key.ToString(), Value = pair.Value.ToString(), Selected = string.IsNullOrWhiteSpace(selectedKey) ? false : pair.Key.Equals(selectedKey) });
            // DropDownListFor may still pick the selected option from model state or view data, in
            // addition to the Selected flags set above.
            return htmlHelper.DropDownListFor(expression, items, htmlAttributes);
        }

        /// <summary>
        /// Generates the javascript function required to render a 'getter' function dialog.
        /// </summary>
        /// <param name="htmlHelper">The HTML helper.</param>
        /// <param name="containerId">The container id.</param>
        /// <param name="functionsButtonId">The functions button id.</param>
        /// <param name="functionsUrl">The functions URL.</param>
        /// <returns>
        /// The generated HTML and script
        /// </returns>
        public static string AjaxFunctionDialog(this HtmlHelper htmlHelper, string containerId, string functionsButtonId, string functionsUrl)
        {
            // The resource template receives the button id as {0}, the URL as {1} and the
            // container id as {2}. The returned string is not an IHtmlString, so Razor encodes it
            // unless the view writes it raw.
            string result = string.Format(Elmerio.Product.EventBroker.ExtensionResources.AjaxFunctionDialog, functionsButtonId, functionsUrl, containerId);
            return result;
        }

        /// <summary>
        /// Generates the HTML and script to render an 'Ok Cancel' dialog
        /// </summary>
        /// <param name="htmlHelper">The HTML helper.</param>
        /// <param name="containerId">The container id.</param>
        /// <param name="buttonId">The button id.</param>
        /// <param name="url">The controller URL.</param>
        /// <returns>The generated HTML and script</returns>
        public static string OkCancelDialog(this HtmlHelper htmlHelper, string containerId, string buttonId, string url)
        {
            // The template receives the button id, container id, URL, OK text and Cancel text as
            // {0} to {4}, in that order.
            string result = string.Format(Elmerio.Product.EventBroker.ExtensionResources.OkCancelDialog, buttonId, containerId, url, Elmerio.Product.EventBroker.ExtensionResources.OkButtonText, Elmerio.Product.EventBroker.ExtensionResources.CancelButtonText);
            return result;
        }

        /// <summary>
        /// Label element for given input
        /// </summary>
        /// <param name="htmlHelper">The html helper.</param>
        /// <param name="forName">name of the input we are associated with</param>
        /// <param name="labelText">the text in the label</param>
        /// <returns>
        /// an html encoded label element
        /// </returns>
        public static MvcHtmlString CustomLabel(this HtmlHelper htmlHelper, string forName, string labelText)
        {
            // A null attribute dictionary yields a label that has only its "for" attribute.
            return CustomLabel(htmlHelper, forName, labelText, (IDictionary<string, object>)null);
        }

        /// <summary>
        /// Label element with a tooltip for given input
        /// </summary>
        /// <param name="htmlHelper">The html helper.</param>
        /// <param name="forName">name of the input we are associated with</param>
        /// <param name="labelText">the text in the label</param>
        /// <param name="tooltip">the tooltip to be displayed</param>
        /// <returns>
        /// an html encoded label element with tooltip
        /// </returns>
        public static MvcHtmlString CustomTooltip(this HtmlHelper htmlHelper, string forName, string labelText, string tooltip)
        {
            // The tooltip text goes into both title and alt, and the label gets the class Tooltip.
            // The class value replaces nothing that the caller set, because this dictionary is the
            // only set of attributes here.
            var htmlAttributes = GetTooltipAttributes(tooltip);

            return CustomLabel(htmlHelper, forName, labelText, (IDictionary<string, object>)htmlAttributes);
        }

        /// <summary>
        /// Label element for given input
        /// </summary>
        /// <param name="htmlHelper">The html helper.</param>
        /// <param name="forName">name of the input we are associated with</param>
        /// <param name="labelText">the text in the label</param>
        /// <param name="htmlAttributes">html attributes to add to the label</param>
        /// <returns>
        /// an html encoded label element
        /// </returns>
        public static MvcHtmlString CustomLabel(this HtmlHelper htmlHelper, string forName, string labelText, object htmlAttributes)
        {
            // RouteValueDictionary turns the anonymous object's properties into attribute names
            // exactly as written. Underscores are not changed to hyphens.
            return CustomLabel(htmlHelper, forName, labelText, (IDictionary<string, object>)new RouteValueDictionary(htmlAttributes));
        }

        /// <summary>
        /// Label element for given input
        /// </summary>
        /// <param name="htmlHelper">The html helper.</param>
        /// <param name="forName">name of the input we are associated with</param>
        /// <param name="labelText">the text in the label</param>
        /// <param name="htmlAttributes">html attributes to add to the label</param>
        /// <returns>
        /// an html encoded label element
        /// </returns>
        public static MvcHtmlString CustomLabel(this HtmlHelper htmlHelper, string forName, string labelText, IDictionary<string, object> htmlAttributes)
        {
            // Caller attributes are merged first without replacing existing ones. The "for"
            // attribute is then forced with replace set to true, so any "for" the caller passes is
            // overwritten.
            TagBuilder tag = new TagBuilder(LabelTagName);
            tag.MergeAttributes(htmlAttributes);

            // Add the for attribute. We need to do so using an internal method that replaces . with _ to be backward compatible with
            // the default label helper
            tag.MergeAttribute(ForAttributeName, forName.Replace(".", tag.IdAttributeDotReplacement), true);

            // SetInnerText HTML-encodes the label text, so markup in labelText appears as literal
            // text.
            tag.SetInnerText(labelText);
            
            return MvcHtmlString.Create(tag.ToString(TagRenderMode.Normal));
        }

        /// <summary>
        /// Rendering extension method that creates a custom label.
        /// </summary>
        /// <typeparam name="TModel">The type of the model.</typeparam>
        /// <typeparam name="TProperty">The type of the property.</typeparam>
        /// <param name="htmlHelper">The HTML helper instance that this method extends.</param>
        /// <param name="expression">An expression that identifies the property for which the label is being generated.</param>
        /// <param name="labelText">The text to display in the element.</param>
        /// <returns>
        /// An HTML label element and the property name of the property that is represented by the expression.
        /// </returns>
        public static MvcHtmlString CustomLabelFor<TModel, TProperty>(this HtmlHelper<TModel> htmlHelper, Expression<Func<TModel, TProperty>> expression, string labelText)
        {
            return CustomLabelFor<TModel, TProperty>(htmlHelper, expression, labelText, (IDictionary<string, object>)null);
        }

        /// <summary>
        /// Rendering extension method that creates a custom label with tooltips.
        /// </summary>
        /// <typeparam name="TModel">The type of the model.</typeparam>
        /// <typeparam name="TProperty">The type of the property.</typeparam>
        /// <param name="htmlHelper">The HTML helper instance that this method extends.</param>
        /// <param name="expression">An expression that identifies the property for which the label is being generated.</param>
        /// <param name="labelText">The text to display in the element.</param>
        /// <param name="tooltip">The tooltip text.</param>
        /// <returns>
        /// An HTML label element and the property name of the property that is represented by the expression, with tooltips.
        /// </returns>
        public static MvcHtmlString CustomTooltipFor<TModel, TProperty>(this HtmlHelper<TModel> htmlHelper, Expression<Func<TModel, TProperty>> expression, string labelText, string tooltip)
        {
            var htmlAttributes = GetTooltipAttributes(tooltip);

            return CustomLabelFor<TModel, TProperty>(htmlHelper, expression, labelText, (IDictionary<string, object>)htmlAttributes);
        }

        /// <summary>
        /// Gets the tooltip attributes.
        /// </summary>
        /// <param name="tooltip">The tooltip.</param>
        /// <returns>An dictionary of attributes</returns>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "1", Justification = "Private method, arguments will be checked at higher level.")]
        private static Dictionary<string, object> GetTooltipAttributes(string tooltip)
        {
            // Add Tooltip.
            return new Dictionary<string, object>
            {
                { ClassAttributeName, TooltipClass },
                { TitleAttributeName, tooltip },
                { AltAttributeName, tooltip }
            };
        }

        /// <summary>
        /// Rendering extension method that creates a custom label.
        /// </summary>
        /// <typeparam name="TModel">The type of the model.</typeparam>
        /// <typeparam name="TProperty">The type of the property.</typeparam>
        /// <param name="htmlHelper">The HTML helper instance that this method extends.</param>
        /// <param name="expression">An expression that identifies the property for which the label is being generated.</param>
        /// <param name="labelText">The text to display in the element.</param>
        /// <param name="htmlAttributes">The HTML attributes for the element. A dictionary where keys are the name of the name of the attribute</param>
        /// <returns>
        /// An HTML label element and the property name of the property that is represented by the expression.
        /// </returns>
        public static MvcHtmlString CustomLabelFor<TModel, TProperty>(this HtmlHelper<TModel> htmlHelper, Expression<Func<TModel, TProperty>> expression, string labelText, object htmlAttributes)
        {
            return CustomLabelFor<TModel, TProperty>(htmlHelper, expression, labelText, (IDictionary<string, object>)new RouteValueDictionary(htmlAttributes));
        }

        /// <summary>
        /// Rendering extension method that creates a custom label.
        /// </summary>
        /// <typeparam name="TModel">The type of the model.</typeparam>
        /// <typeparam name="TProperty">The type of the property.</typeparam>
        /// <param name="htmlHelper">The HTML helper instance that this method extends.</param>
        /// <param name="expression">An expression that identifies the property for which the label is being generated.</param>
        /// <param name="labelText">The text to display in the element.</param>
        /// <param name="htmlAttributes">The HTML attributes for the element. A dictionary of attribute names and values.</param>
        /// <returns>
        /// An HTML label element and the property name of the property that is represented by the expression.
        /// </returns>
        public static MvcHtmlString CustomLabelFor<TModel, TProperty>(this HtmlHelper<TModel> htmlHelper, Expression<Func<TModel, TProperty>> expression, string labelText, IDictionary<string, object> htmlAttributes)
        {
            // The expression text is the dotted member path; for example, m => m.Address.City
            // gives "Address.City", which the label turns into the id "Address_City".
            string name = ExpressionHelper.GetExpressionText(expression);

            return CustomLabel(htmlHelper, name, labelText, htmlAttributes);
        }

        /// <summary>
        /// Display count of total
        /// </summary>
        /// <param name="htmlHelper">The HTML helper.</param>
        /// <param name="count">The count.</param>
        /// <param name="total">The total.</param>
        /// <returns>
        /// count of total formatted
        /// </returns>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "Simple extension method, no missing values to check.")]
        public static MvcHtmlString CountOfTotal(this HtmlHelper htmlHelper, int count, int total)
        {
            // The template receives the count as {0} and the total as {1}. The result is marked as
            // HTML, so the template text is not encoded.
            string result = string.Format(Elmerio.Product.EventBroker.ExtensionResources.CountOfTotalTemplate, count, total);
            return MvcHtmlString.Create(result);
        }

        /// <summary>
        /// Refreshes a partial view when it is rendered
        /// </summary>
        /// <param name="htmlHelper">The HTML helper.</param>
        /// <param name="urlHelper">The URL helper.</param>
        /// <param name="htmlHelperAction">The HTML helper action.</param>
        /// <param name="urlHelperAction">The URL helper action.</param>
        /// <param name="id">The HTML id for the encapsulating element.</param>
        /// <param name="timeout">How long to wait before refreshing the element in milliseconds. For example 30000 is 30 seconds.</param>
        /// <returns>
        /// Encapsulating HTML for the embedded action
        /// </returns>
        private static MvcHtmlString ActionRefresh(this HtmlHelper htmlHelper, UrlHelper urlHelper, Func<HtmlHelper, MvcHtmlString> htmlHelperAction, Func<UrlHelper, string> urlHelperAction, string id, int timeout)
        {
            // Both the URL and the initial content come from the same action arguments through the
            // two delegates. The periodic GET therefore fetches the same view that was rendered
            // first.
            string url = urlHelperAction(urlHelper);
            // The child action runs here, while the page is being rendered. Any exception it
            // throws surfaces in the calling view.
            MvcHtmlString action = htmlHelperAction(htmlHelper);
            string script = RefreshScript(id, timeout, url, action.ToString());
            return new MvcHtmlString(script);
        }

        /// <summary>
        /// Renders the refresh script.
        /// </summary>
        /// <param name="id">The id.</param>
        /// <param name="timeout">The timeout.</param>
        /// <param name="url">The URL.</param>
        /// <param name="action">The action.</param>
        /// <returns>Script HTML string</returns>
        private static string RefreshScript(string id, int timeout, string url, string action)
        {
            System.Text.StringBuilder script = new System.Text.StringBuilder();
            script.AppendLine("<script type=\"text/javascript\">");
            script.AppendLine("    $(function () {");
            script.AppendLine("        var refreshId = window.setInterval(function() {");
            // The whole block runs on DOM ready and starts a repeating timer. The first reload
            // comes only after one full interval, so a timeout of 30000 gives the first request 30
            // seconds after the page is ready and then one every 30 seconds. The shown code never
            // clears the interval, so it runs for as long as the page stays open.
            script.AppendLine("            $.ajaxSetup ({ cache: false });");
            // The ids of every checked checkbox in any form on the page are recorded before the
            // request. Replacing the div's markup recreates its checkboxes unchecked, and this
            // list is how the user's ticks survive a refresh. A checkbox without an id cannot be
            // matched and loses its state.
            script.AppendLine("            var checked = [];");
            script.AppendLine("            $(\"form input:checkbox:checked\").each(function() {");
            script.AppendLine("                checked.push($(this).attr('id'));");
            script.AppendLine("            });");
            // The doubled brace is the string.Format escape for a literal "{", which starts the
            // JavaScript callback. The URL is inserted between single quotes exactly as it was
            // produced.
            script.AppendLine(string.Format("            $.get('{0}', function (view) {{", url));
            // The response replaces the contents of the div that the same method writes below, so
            // the id given here must match the id of that wrapper.
            script.AppendLine(string.Format("                $(\"div#{0}\").html(view);", id));
            // Elements with class scriptonly are shown again after every reload because the new
            // markup arrives in its initial state.
            script.AppendLine("                $('.scriptonly').show();");
            // Every checkbox in every form is checked against the saved ids, not only those inside
            // the refreshed div. A checkbox whose id is in the list is set to checked, and one
            // that is not in the list is left as it is.
            script.AppendLine("                $(\"form input:checkbox\").each(function () {");
            script.AppendLine("                    if ($.inArray($(this).attr('id'), checked) > -1) {");
            script.AppendLine("                        $(this).attr('checked', 'true');");
            script.AppendLine("                    };");
            script.AppendLine("                });");
            script.AppendLine("            })");
            // The doubled brace closes the interval callback. The timeout is passed in
            // milliseconds, unchanged, as the setInterval delay.
            script.AppendLine(string.Format("        }}, {0});", timeout));
            script.AppendLine("    });");
            script.AppendLine("</script>");
            // The wrapper is first filled with the action rendered on the server during this
            // request. The page therefore shows content at once, and the timer only replaces it
            // later.
            script.AppendLine(string.Format("<div id=\"{0}\">", id));
            script.AppendLine(action);
            script.AppendLine("</div>");
            return script.ToString();
        }
    }
}
