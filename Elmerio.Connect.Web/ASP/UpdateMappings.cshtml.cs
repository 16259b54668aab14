/*
 * Renders a form for editing a link's field mappings through the client-side
 * directionMappingStrGenerator widget, posting to the UpdateMappingsResult action of the Link
 * controller. The model's ids, names, field lists and separator settings travel two ways: as
 * hidden inputs, so they return on post, and as the widget's options. When the widget commits, its
 * afterCommit callback copies the real mapping string into the hidden MappingsStringReal input.
 * That input's value is what the form submits.
 */
namespace ASP
{
    using System.Web;
    using System.Web.Mvc;
    using System.Web.Mvc.Html;
    using ZenmeDor.Web;
    /// <summary>
    /// An mvc view page for <see cref="T:System.Web.Mvc.WebViewPage`1" /> on path "~/Areas/Extensibility/Views/Link/UpdateMappings.cshtml".
    /// </summary>
    /// <seealso cref="T:System.Web.Mvc.WebViewPage`1" />
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("RazorGenerator", "2.0.0.0")]
    [global::System.Web.WebPages.PageVirtualPathAttribute("~/Areas/Extensibility/Views/Link/UpdateMappings.cshtml")]
    public class _Areas_Extensibility_Views_Link_UpdateMappings_cshtml : System.Web.Mvc.WebViewPage<Elmerio.Connect.Web.UpdateMappingsViewInformation>
    {
        /// <summary>
        /// Specialized ctor.
        /// </summary>
        /// <inheritdoc />
        public _Areas_Extensibility_Views_Link_UpdateMappings_cshtml()
        {
        }

        /// <inheritdoc />
        public override void Execute()
        {
            
            // The form id and the mapping input id both end with LinkId, so link 7 gives
            // "LinkMappingUpdateForm7" and "DirectionMappingStringReal7", and the ids of each
            // link's form stay distinct.
            string linkMappingUpdateFormId = "LinkMappingUpdateForm" + Model.LinkId;
            string continueWithMappingFormSubmitText = Elmerio.Connect.Web.LinkResources.ContinueWithMappingSubmitText;
            string continueWithMappingFormSubmitAltText = Elmerio.Connect.Web.LinkResources.ContinueWithMappingAltText;
            
            string DirectionMappingStringRealId = "DirectionMappingStringReal" + Model.LinkId;
            
            
            // BeginForm is passed as a delegate rather than called directly, so DecorateForm
            // controls when the form is opened. The submit text, form id and alt text are passed
            // alongside it, and the final argument is an empty string.
            using (Html.DecorateForm(() => Html.BeginForm("UpdateMappingsResult", "Link", FormMethod.Post, new { id = linkMappingUpdateFormId }), continueWithMappingFormSubmitText, linkMappingUpdateFormId, continueWithMappingFormSubmitAltText, ""))
            {
                
                // This hidden input gets the custom id that afterCommit writes to, in place of the
                // default id derived from its name. Its name stays MappingsStringReal, so the
                // edited mapping binds back to the model on post.
                Write(Html.HiddenFor(model => model.MappingsStringReal, new { id = DirectionMappingStringRealId }));
                
                Write(Html.HiddenFor(model => model.LinkId));
                
                Write(Html.HiddenFor(model => model.AdapterId));
                
                Write(Html.HiddenFor(model => model.AdapterName));
                
                Write(Html.HiddenFor(model => model.LockerId));
                
                Write(Html.HiddenFor(model => model.LockerName));
                
                Write(Html.HiddenFor(model => model.LeftAndRightSeparatorSelectValuesRealArrStr));
                
                Write(Html.HiddenFor(model => model.LeftAndRightSeparatorselectValuesDisplayArrStr));
                
                Write(Html.HiddenFor(model => model.AvailableAdapterFieldsArrayString));
                
                Write(Html.HiddenFor(model => model.AvailableLockerFieldsArrayString));
                
                Write(Html.HiddenFor(model => model.LeftAndRightSeparatorIndexOfSelectDefaultValue));
                
                WriteLiteral("    <fieldset>\r\n        <div id=\"directionMappingWidgetId\"></div>\r\n        <script" +
" type=\"text/javascript\">\r\n            $(function() {\r\n                $(\"#directionMappin" +
"gWidgetId\")\r\n                    .directionMappingStrGenerator({\r\n                        co" +
"lumnMappingStr: \'");
                
                // Written through Write, so the value is HTML-encoded inside the quoted JavaScript
                // string. Per the inline example, the format is left::Direction::right entries
                // joined by ";;".
                Write(Model.MappingsStringReal);
                
                WriteLiteral("\',   // \'lFieldA::AdapterToLocker::rFieldA;;lFieldB::LockerToAdapter::rFieldB;;" +
"lFieldC::Bidirectional::rFieldC\',\r\n                        leftColumnDataArr: ");
                
                // Html.Raw emits these model strings unchanged, so each must already be a valid
                // JavaScript array literal, like the examples in the inline script comments.
                Write(Html.Raw(Model.AvailableAdapterFieldsArrayString));
                
                WriteLiteral(",   // [\'lFieldA\', \'lFieldB\', \'lFieldC\', \'lFieldD\', \'lFieldE\']\r\n                        rightColumnDataArr: ");
                
                Write(Html.Raw(Model.AvailableLockerFieldsArrayString));
                
                WriteLiteral(",   // [\'rFieldA\', \'rFieldB\', \'rFieldC\', \'rFieldD\', \'rFieldE\']\r\n                        leftAndRightSeparatorSelectValuesRealArr: ");
                
                Write(Html.Raw(Model.LeftAndRightSeparatorSelectValuesRealArrStr));
                
                WriteLiteral(",   // [\"::AdapterToLocker::\", \"::LockerToAdapter::\", \"::Bidirectional::" +
"\"],\r\n                        leftAndRightSeparatorselectValuesDisplayArr: ");
                
                Write(Html.Raw(Model.LeftAndRightSeparatorselectValuesDisplayArrStr));
                
                WriteLiteral(", //[\"Adapter to Locker\", \"Locker to Adapter\", \"Bidirectional\"],\r\n             " +
"           leftAndRightSeparatorselectValuesDisplayArrInColumnMappingStrFieldDispl" +
"ay: ");
                
                Write(Html.Raw(Model.LeftAndRightSeparatorselectValuesDisplayArrInColumnMappingStrFieldDisplayStr));
                
                WriteLiteral(", // [\'<span style=\"color: blue;font-weight:bold;font-size:14px\"> Adapter to Locke" +
"r </span>\', \'<span style=\"color: blue;font-weight:bold;font-size:14px\"> Locker to Adapte" +
"r </span>\', \'<span style=\"color: blue;font-weight:bold;font-size:14px\"> Bidirectional </" +
"span>\'],\r\n                        leftAndRightSeparatorIndexOfSelectDefaultValue: ");
                
                // This value is also emitted raw, so it must be a bare number indexing the
                // separator arrays. For example, 2 selects the third entry, Bidirectional in the
                // inline sample.
                Write(Html.Raw(Model.LeftAndRightSeparatorIndexOfSelectDefaultValue));
                
                WriteLiteral(",    // 2\r\n                        afterCommit: function(event, mappingStrDisplay, mapping" +
"StrReal) {\r\n                            $(\"#");
                
                // This id points at the hidden MappingsStringReal input written above. Each commit
                // therefore replaces the value the form will submit with the widget's current real
                // mapping string.
                Write(DirectionMappingStringRealId);
                
                WriteLiteral("\").val(mappingStrReal);\r\n                        }\r\n                    });\r\n" +
"            });\r\n        </script>\r\n    </fieldset>\r\n");
                
            }
        }
    }
}
#pragma warning restore 1591
