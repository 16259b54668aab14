/*
 * Keeps the base role check but replaces its unauthorized result with a redirect to the Error
 * controller's Unauthorized action.
 */
using System.Web.Mvc;
using System.Web.Routing;

namespace Elmerio.Product.EventBroker
{
    public class EventBrokerAuthorizeAttribute : AuthorizeAttribute
    {
        public override void OnAuthorization(AuthorizationContext filterContext)
        {
            base.OnAuthorization(filterContext);

            if (filterContext.Result is HttpUnauthorizedResult)
            {
                filterContext.Result = new RedirectToRouteResult(new RouteValueDictionary(new {controller = "Error", action = "Unauthorized"}));
            }
        }
    }
}
