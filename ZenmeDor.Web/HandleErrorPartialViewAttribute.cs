namespace ZenmeDor.Web
{
    using System;
    using System.Web.Mvc;

    /// <summary>
    /// For actions that render a partial view: an unhandled error renders the partial error view
    /// (<c>ErrorPartial</c>, model <see cref="HandleErrorInfo"/>) in place of the partial, so the page
    /// that loaded it keeps working.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Method, Inherited = true, AllowMultiple = false)]
    public class HandleErrorPartialViewAttribute : HandleErrorAttribute
    {
        /// <summary>
        /// The name of the partial error view.
        /// </summary>
        public const string ErrorPartialViewName = "ErrorPartial";

        /// <inheritdoc/>
        public override void OnException(ExceptionContext filterContext)
        {
            if (filterContext == null)
            {
                throw new ArgumentNullException("filterContext");
            }

            if (filterContext.ExceptionHandled)
            {
                return;
            }

            var controllerName = (string)filterContext.RouteData.Values["controller"];
            var actionName = (string)filterContext.RouteData.Values["action"];
            var exception = filterContext.Exception;
            var aggregate = exception as AggregateException;
            if (aggregate != null)
            {
                exception = aggregate.GetBaseException();
            }

            var model = new HandleErrorInfo(exception, controllerName, actionName);
            filterContext.Result = new PartialViewResult
                                   {
                                       ViewName = View == "Error" ? ErrorPartialViewName : View,
                                       ViewData = new ViewDataDictionary<HandleErrorInfo>(model),
                                       TempData = filterContext.Controller.TempData
                                   };
            filterContext.ExceptionHandled = true;
            filterContext.HttpContext.Response.Clear();
            filterContext.HttpContext.Response.StatusCode = 500;
            filterContext.HttpContext.Response.TrySkipIisCustomErrors = true;
        }
    }
}
