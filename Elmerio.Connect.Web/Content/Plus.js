// Script helpers the Connect (Plus) pages call: the kinds of element a confirmation dialog is
// bound to, and the confirmation dialog itself (OK runs the element's action, Cancel nothing).
function sourceTypeEnumFunc() {
    return {
        submit: "submit",                           // a submit button: OK submits its form
        submitBtnSelfDefine: "submitBtnSelfDefine", // OK calls options.submitBtnClick
        actionLink: "actionLink",                   // a link: OK follows it
        formInput: "formInput"                      // an input: OK submits its form with the input's name and value
    };
}

(function ($) {
    if (!$) {
        return;
    }

    $.fn.jQueryUiDialogGenerator = function (options) {
        var settings = $.extend({ messageHtmlCodeStr: "", boundElementName: null, btnSourceType: sourceTypeEnumFunc().submit, submitBtnClick: null }, options);
        var types = sourceTypeEnumFunc();
        return this.each(function () {
            var element = $(this);
            element.on("click", function (event) {
                event.preventDefault();
                var message = $("<div>").html(settings.messageHtmlCodeStr).text();
                if (!window.confirm(message)) {
                    return false;
                }
                if (settings.btnSourceType === types.submitBtnSelfDefine && settings.submitBtnClick) {
                    settings.submitBtnClick.call(element[0]);
                } else if (settings.btnSourceType === types.actionLink) {
                    window.location.href = element.attr("href");
                } else {
                    var form = element.closest("form");
                    var name = settings.boundElementName || element.attr("name");
                    if (name) {
                        $("<input type='hidden'>").attr("name", name).val(element.val()).appendTo(form);
                    }
                    form.submit();
                }
                return false;
            });
        });
    };
})(window.jQuery);

// Shows each form field's hint (span.form-hint in its block) only while the field has the focus.
function prepareInputsForHints() {
    if (!window.jQuery) {
        return;
    }
    var $ = window.jQuery;
    $(".form-fieldset").each(function () {
        var block = $(this);
        var hint = block.find(".form-hint").hide();
        block.find("input, select, textarea").on("focus", function () { hint.show(); }).on("blur", function () { hint.hide(); });
    });
}

// Without the "chosen" select plugin the pages keep their plain drop-downs.
if (window.jQuery && !window.jQuery.fn.chosen) {
    window.jQuery.fn.chosen = function () { return this; };
}

// Without the DataTables row grouping plugin the entity tables are shown ungrouped.
if (window.jQuery && !window.jQuery.fn.rowGrouping) {
    window.jQuery.fn.rowGrouping = function () { return this; };
}

// Without jQuery UI the entity, origin, binary and long text dialogs are shown in place as plain blocks.
if (window.jQuery && !window.jQuery.fn.dialog) {
    window.jQuery.fn.dialog = function () { return this.show(); };
}
