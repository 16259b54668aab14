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

    // The mapping editor of Link/UpdateMappings: the mappings of columnMappingStr ("left<separator>right", joined by ";;"),
    // each with a Remove button, and a row that adds one (left field, separator, right field); after each change
    // afterCommit gets the whole string.
    $.fn.directionMappingStrGenerator = function (options) {
        var settings = $.extend({ columnMappingStr: "", leftColumnDataArr: [], rightColumnDataArr: [], leftAndRightSeparatorSelectValuesRealArr: [],
            leftAndRightSeparatorselectValuesDisplayArr: [], leftAndRightSeparatorIndexOfSelectDefaultValue: 0, afterCommit: null }, options);
        function list(values, texts, index) {
            var select = $("<select>");
            $.each(values, function (i, value) { select.append($("<option>").val(value).text(texts[i])); });
            return select.prop("selectedIndex", index);
        }
        return this.each(function () {
            var container = $(this);
            var mappings = settings.columnMappingStr ? settings.columnMappingStr.split(";;") : [];
            function draw() {
                container.empty();
                var shown = $("<ul class='mappings'>").appendTo(container);
                $.each(mappings, function (i, mapping) {
                    $("<li>").text(mapping.split("::").join(" ") + " ").append($("<button type='button'>Remove</button>").click(function () { mappings.splice(i, 1); draw(); })).appendTo(shown);
                });
                var left = list(settings.leftColumnDataArr, settings.leftColumnDataArr, 0);
                var separator = list(settings.leftAndRightSeparatorSelectValuesRealArr, settings.leftAndRightSeparatorselectValuesDisplayArr, settings.leftAndRightSeparatorIndexOfSelectDefaultValue);
                var right = list(settings.rightColumnDataArr, settings.rightColumnDataArr, 0);
                var add = $("<button type='button'>Add</button>").click(function () { mappings.push(left.val() + separator.val() + right.val()); draw(); });
                $("<div class='add-mapping'>").append(left, separator, right, add).appendTo(container);
                if (settings.afterCommit) {
                    settings.afterCommit(null, mappings.join(";;"), mappings.join(";;"));
                }
            }
            draw();
        });
    };

    // The priority sequence editor of Locker/EditPrioritySequence: the partitions of columnMappingStrReal (ids joined by
    // componentSeparatorDefaultValue) under their names of columnMappingStrRealForDisplay (joined by
    // componentSeparatorRealForDisplayDefaultValue), in order, each with buttons that move it up or down; each drawing,
    // the first included, gives afterCommit the sequence as names joined by componentSeparatorDisplayDefaultValue, ids and names.
    $.fn.sequenceStrGenerator = function (options) {
        var settings = $.extend({ columnMappingStrDisplay: "", columnMappingStrReal: "", columnMappingStrRealForDisplay: "", componentSeparatorDefaultValue: "::",
            componentSeparatorRealForDisplayDefaultValue: "**", componentSeparatorDisplayDefaultValue: "<br/>", afterCommit: null }, options);
        return this.each(function () {
            var container = $(this);
            var ids = settings.columnMappingStrReal ? settings.columnMappingStrReal.split(settings.componentSeparatorDefaultValue) : [];
            var names = settings.columnMappingStrRealForDisplay ? settings.columnMappingStrRealForDisplay.split(settings.componentSeparatorRealForDisplayDefaultValue) : [];
            function move(from, to) {
                ids.splice(to, 0, ids.splice(from, 1)[0]);
                names.splice(to, 0, names.splice(from, 1)[0]);
                draw();
            }
            function draw() {
                container.empty();
                var shown = $("<ol class='sequence'>").appendTo(container);
                $.each(ids, function (i) {
                    var item = $("<li>").append($("<span class='name'>").text(names[i]), " ").appendTo(shown);
                    if (i > 0) {
                        item.append($("<button type='button' class='up'>Up</button>").click(function () { move(i, i - 1); }));
                    }
                    if (i < ids.length - 1) {
                        item.append($("<button type='button' class='down'>Down</button>").click(function () { move(i, i + 1); }));
                    }
                });
                if (settings.afterCommit) {
                    settings.afterCommit(null, names.join(settings.componentSeparatorDisplayDefaultValue), ids.join(settings.componentSeparatorDefaultValue), names.join(settings.componentSeparatorRealForDisplayDefaultValue));
                }
            }
            draw();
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
