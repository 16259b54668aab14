/*
 * Renders the error pages. Unauthorized is the redirect target used by
 * EventBrokerAuthorizeAttribute, and Index renders the exception context it receives.
 */
using System.Web.Mvc;

namespace Elmerio.EventBroker.Web
{
    public class ErrorController : Controller
    {
        public ActionResult Index(ExceptionContext exceptionContext)
        {
            return View(exceptionContext);
        }

        public ActionResult Unauthorized()
        {
            return View();
        }

        public ActionResult ServiceUnavailable()
        {
            return View();
        }
    }
}
