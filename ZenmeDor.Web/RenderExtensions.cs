namespace ZenmeDor.Web
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading.Tasks;
    using System.Web;
    using System.Web.Mvc;

    /// <summary>
    /// Rendering helpers of the studio pages: lists of markup gathered in view data, and function dialogs.
    /// </summary>
    public static class RenderExtensions
    {
        /// <summary>
        /// Adds an item to a list kept in view data under <paramref name="key"/>.
        /// </summary>
        public static void AddListItem(this ViewDataDictionary viewDataDictionary, string key, object value)
        {
            if (viewDataDictionary == null)
            {
                throw new ArgumentNullException("viewDataDictionary");
            }

            object list;
            if (!viewDataDictionary.TryGetValue(key, out list))
            {
                list = new List<object>();
                viewDataDictionary.Add(key, list);
            }

            ((IList<object>)list).Add(value);
        }

        /// <summary>
        /// Writes the items of a view data list, one a line, as markup.
        /// </summary>
        public static MvcHtmlString RetrieveListItems(this ViewDataDictionary viewDataDictionary, string key)
        {
            if (viewDataDictionary == null)
            {
                throw new ArgumentNullException("viewDataDictionary");
            }

            object list;
            if (!viewDataDictionary.TryGetValue(key, out list))
            {
                return MvcHtmlString.Empty;
            }

            return new MvcHtmlString(string.Join(Environment.NewLine, ((IList<object>)list).Select(Convert.ToString)));
        }

        /// <summary>
        /// The script of a function dialog, run when the page is ready (the views gather it with
        /// AddListItem inside their ready handler): pressing the button <paramref name="functionsButtonId"/>
        /// loads <paramref name="functionsUrl"/> into the container <paramref name="containerId"/> (made at the end of the page when missing).
        /// </summary>
        public static string AjaxFunctionDialog(this HtmlHelper htmlHelper, string containerId, string functionsButtonId, string functionsUrl)
        {
            return string.Format("$('#{1}').click(function () {{ var dialog = $('#{0}'); if (!dialog.length) {{ dialog = $('<div class=\"function-dialog\"></div>').attr('id', '{0}').appendTo('body'); }} dialog.load('{2}', function () {{ dialog.show(); }}); return false; }});",
                                 HttpUtility.JavaScriptStringEncode(containerId), HttpUtility.JavaScriptStringEncode(functionsButtonId), HttpUtility.JavaScriptStringEncode(functionsUrl));
        }

        /// <summary>
        /// The script asking for confirmation before a form is submitted: clicking the button shows
        /// an OK/Cancel question; OK submits the form.
        /// </summary>
        public static string SubmitOkCancelDialog(string formId, string buttonId, string dialogId)
        {
            return string.Format("<script type=\"text/javascript\">$(function() {{ $('#{1}').click(function(e) {{ e.preventDefault(); if (confirm($('#{1}').attr('title') || 'OK?')) {{ $('#{0}').submit(); }} }}); }});</script>",
                                 HttpUtility.JavaScriptStringEncode(formId), HttpUtility.JavaScriptStringEncode(buttonId ?? dialogId));
        }
    }

    /// <summary>
    /// Helpers over tasks.
    /// </summary>
    public static class TaskExtensions
    {
        /// <summary>
        /// A task that completes when every one of <paramref name="tasks"/> has.
        /// </summary>
        public static Task WhenAllComplete(this IEnumerable<Task> tasks)
        {
            if (tasks == null)
            {
                throw new ArgumentNullException("tasks");
            }

            return Task.WhenAll(tasks.ToArray());
        }
    }
}
