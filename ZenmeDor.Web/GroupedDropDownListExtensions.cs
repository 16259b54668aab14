/*
 * Renders a select element with TagBuilder: the caller's attributes first, then the name and id,
 * then one optgroup per group holding one option per item, with label, value, text and selected
 * state all taken from the caller's delegates.
 */
namespace ZenmeDor.Web
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Web.Mvc;

    /// <summary>
    /// A drop-down list whose options are grouped (<c>optgroup</c>).
    /// </summary>
    public static class GroupedDropDownListExtensions
    {
        /// <summary>
        /// Writes a <c>select</c> named <paramref name="name"/> with one <c>optgroup</c> per group.
        /// </summary>
        public static MvcHtmlString GroupedDropDownList<TKey, TItem>(this HtmlHelper htmlHelper, string name, IEnumerable<IGrouping<TKey, TItem>> groups,
            Func<TKey, string> groupText, Func<TItem, string> itemValue, Func<TItem, string> itemText, Func<TItem, bool> itemSelected,
            IDictionary<string, string> htmlAttributes)
        {
            // Only groups is checked here; the delegates are invoked for every group and item with
            // no null check.
            if (groups == null)
            {
                throw new ArgumentNullException("groups");
            }

            var select = new TagBuilder("select");
            if (htmlAttributes != null)
            {
                foreach (var attribute in htmlAttributes)
                {
                    select.MergeAttribute(attribute.Key, attribute.Value);
                }
            }

            // The true flag replaces any "name" from htmlAttributes, so the parameter always wins.
            select.MergeAttribute("name", name, true);
            // GenerateId leaves an existing "id" alone, so one passed in htmlAttributes is kept;
            // otherwise the id comes from the name with characters invalid in an id replaced.
            select.GenerateId(name);
            var options = new System.Text.StringBuilder();
            foreach (var group in groups)
            {
                var optionGroup = new TagBuilder("optgroup");
                optionGroup.MergeAttribute("label", groupText(group.Key));
                var groupOptions = new System.Text.StringBuilder();
                foreach (var item in group)
                {
                    var option = new TagBuilder("option");
                    option.MergeAttribute("value", itemValue(item));
                    if (itemSelected(item))
                    {
                        option.MergeAttribute("selected", "selected");
                    }

                    // SetInnerText HTML-encodes the text; attribute values are encoded when the
                    // tag is rendered.
                    option.SetInnerText(itemText(item));
                    groupOptions.Append(option.ToString(TagRenderMode.Normal));
                }

                // InnerHtml takes the already rendered options as markup, without encoding them
                // again.
                optionGroup.InnerHtml = groupOptions.ToString();
                options.Append(optionGroup.ToString(TagRenderMode.Normal));
            }

            select.InnerHtml = options.ToString();
            return new MvcHtmlString(select.ToString(TagRenderMode.Normal));
        }
    }
}
