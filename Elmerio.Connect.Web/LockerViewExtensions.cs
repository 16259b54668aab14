/*
 * Builds the HTML for the locker list and locker detail operations menus, converts remoting locker
 * data into the view model, and reads and writes the "extra information" string format. Each menu
 * helper first registers an AJAX function dialog in ViewData under a fixed key and element id,
 * then returns a scripted button with that id plus a noscript link to the same action. The
 * extra-information helpers share the two separator constants, so SplitExtraInformation and
 * JoinExtraInformation read and write the same format.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using ZenmeDor.Web;
using Elmerio.Product.Plus;

namespace Elmerio.Connect.Web
{
    public static class LockerViewExtensions
    {
        #region Fields

        public const string DynamicLockerIdKey = "LockerId";
        public const string DynamicAdapterIdKey = "AdapterId";
        public const string DynamicFieldIdKey = "FieldId";
        public const string DynamicFieldNameKey = "FieldName";

        /// <summary>
        /// Pairs are joined with ";;;" and a key is joined to its value with ":::", so
        /// "A:::1;;;LinkId:::x" holds the keys A and LinkId.
        /// </summary>
        public const string ExtraInformationSeparator = ";;;";
        public const string ExtraInformationElementSeparator = ":::";

        #endregion

        #region Methods

        /// <summary>
        /// The dialog registered here and the scripted button share the id functions_Lockers.
        /// Without JavaScript, the noscript link goes straight to the menu action with
        /// isScripted=false.
        /// </summary>
        public static MvcHtmlString RenderLockersOperationsMenu(this HtmlHelper html, UrlHelper url, Guid? groupId = null)
        {
            var functionsIdentityText = "functions" + "_" + "Lockers";
            var operationsMenuUrl = url.Action("LockersFunctions", "Locker", new { isScripted = false, groupId });

            html.ViewData.AddListItem("LockersFunctions", html.AjaxFunctionDialog("LockersFunctions", functionsIdentityText, operationsMenuUrl));

            var operationsButtonTemplate = "<span title=\"" + "Functions" + "\" alt=\"" + "Functions" + "\" class=\"OperationButton m-btn mini mini-form\" {0} >" + PlusResources.OperationsMenuText + "</span>";

            // Only the scripted copy carries the id, which keeps that id unique in the page.
            var scriptButtonIdentity = string.Format(operationsButtonTemplate, "id=\"" + functionsIdentityText + "\"");
            var noScriptButtonText = string.Format(operationsButtonTemplate, string.Empty);

            var markup = "<span>&nbsp;<span class=\"scriptonly\"><a href=\"" + "javascript:;" + "\">" + scriptButtonIdentity + "</a></span><noscript><a href=\"" + operationsMenuUrl + "\"/>" + noScriptButtonText + "</a></noscript></span>";


            return MvcHtmlString.Create(markup);
        }

     

        /// <summary>
        /// Builds the same markup as the list menu, but for the LockerDetailsFunctions action and
        /// the id functions_lockerDetails, with lockerId in the route.
        /// </summary>
        public static MvcHtmlString RenderLockerDetailsOperationsMenu(this HtmlHelper html, UrlHelper url, Guid lockerId)
        {
            var functionsIdentityText = "functions" + "_" + "lockerDetails";
            var operationsMenuUrl = url.Action("LockerDetailsFunctions", "Locker", new { isScripted = false, lockerId });

            html.ViewData.AddListItem("LockerDetailsFunctions", html.AjaxFunctionDialog("LockerDetailsFunctions", functionsIdentityText, operationsMenuUrl));

            var operationsButtonTemplate = "<span title=\"" + "Functions" + "\" alt=\"" + "Functions" + "\" class=\"OperationButton m-btn mini mini-form\" {0} >" + PlusResources.OperationsMenuText + "</span>";

            var scriptButtonIdentity = string.Format(operationsButtonTemplate, "id=\"" + functionsIdentityText + "\"");
            var noScriptButtonText = string.Format(operationsButtonTemplate, string.Empty);

            var markup = "<span>&nbsp;<span class=\"scriptonly\"><a href=\"" + "javascript:;" + "\">" + scriptButtonIdentity + "</a></span><noscript><a href=\"" + operationsMenuUrl + "\"/>" + noScriptButtonText + "</a></noscript></span>";


            return MvcHtmlString.Create(markup);
        }

        /// <summary>
        /// A null operand is treated as empty by C# concatenation, so "a".ConcatNaming(null) gives
        /// "a".
        /// </summary>
        public static string ConcatNaming(this string prefix, string value)
        {
            return prefix + value;
        }

        /// <summary>
        /// A null SchemaConfiguration is replaced with a new EntitySchemaConfiguration, so the view
        /// model never holds null there.
        /// </summary>
        public static LockerViewInformation ToView(this LockerRemotingInformation remoting)
        {
            var viewInformation = new LockerViewInformation
            {
                SchemaConfiguration = remoting.SchemaConfiguration?.FromRemoting() ?? new Elmerio.Product.IdentityBroker.EntitySchemaConfiguration(),
                ClassName = remoting.ClassName,
                DisplayName = remoting.DisplayName,
                Key = remoting.Key,
                LockerGroups = remoting.LockerGroups
            };

            return viewInformation;
        }

        /// <summary>
        /// Null or empty input gives an empty dictionary. Otherwise every pair must contain ":::",
        /// and a repeated key makes ToDictionary throw. With "a:::b:::c", only "b" is kept as the
        /// value for "a".
        /// </summary>
        public static Dictionary<string, string> SplitExtraInformation(this string extraInformation)
        {
            return !string.IsNullOrEmpty(extraInformation) ? extraInformation
                                                            .Split(new string[] { ExtraInformationSeparator }, StringSplitOptions.None)
                                                            .Select(element => element.Split(new string[] { ExtraInformationElementSeparator }, StringSplitOptions.None))
                                                            .ToDictionary(elementItem => elementItem[0], elementItem => elementItem[1]) : new Dictionary<string, string>();
        }

        /// <summary>
        /// Returns the reverse of SplitExtraInformation, with pairs in the dictionary's enumeration
        /// order. An empty dictionary gives an empty string, and keys or values that contain a
        /// separator will not split back the same way.
        /// </summary>
        public static string JoinExtraInformation(this Dictionary<string, string> extraInformationDictionary)
        {
            return extraInformationDictionary.Count > 0 ? string.Join(ExtraInformationSeparator, extraInformationDictionary
                .Select(element => element.Key + ExtraInformationElementSeparator + element.Value).ToArray()) : string.Empty;
        }

        /// <summary>
        /// Returns Guid.Empty when there is no LinkId key. A LinkId value that is not a valid Guid
        /// makes the Guid constructor throw.
        /// </summary>
        public static Guid ExtraInformationToLinkId(this string extraInformation)
        {
            var extraInformationDictionary = extraInformation.SplitExtraInformation();
            var linkId = Guid.Empty;
            if (extraInformationDictionary.ContainsKey("LinkId"))
            {
                linkId = new Guid(extraInformationDictionary["LinkId"]);
            }
            return linkId;
        }
        #endregion
    }
}
