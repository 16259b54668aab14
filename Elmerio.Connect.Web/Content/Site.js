// Loads the parts of a page that their own actions render: every element with data-load gets
// the HTML of that URL (again every data-refresh milliseconds when given); parts inside loaded
// HTML are loaded in turn. data-loading / data-loaded hold callbacks run around each load, both
// given the same object, which keeps what the first saves (ticked boxes) for the second.
(function () {
    function callback(part, name, cache) {
        var source = part.getAttribute(name);
        if (source) {
            try { (new Function("return " + source))()(cache); } catch (e) { }
        }
    }
    function fetchPart(part, url) {
        var cache = {};
        callback(part, "data-loading", cache);
        var request = new XMLHttpRequest();
        request.open("GET", url);
        request.onload = function () {
            var container = part.tagName === "SECTION" ? part.querySelector(".loading") || part : part;
            jQuery(container).html(request.responseText); // runs the scripts of the loaded HTML too
            load(container);
            jQuery(function () { callback(part, "data-loaded", cache); }); // after the loaded scripts' ready handlers
        };
        request.send();
    }
    function load(root) {
        var parts = root.querySelectorAll("[data-load]");
        Array.prototype.forEach.call(parts, function (part) {
            var url = part.getAttribute("data-load");
            var refresh = parseInt(part.getAttribute("data-refresh"), 10);
            part.removeAttribute("data-load");
            fetchPart(part, url);
            if (refresh > 0) {
                window.setInterval(function () { fetchPart(part, url); }, refresh);
            }
        });
    }
    document.addEventListener("DOMContentLoaded", function () { load(document); });
})();
