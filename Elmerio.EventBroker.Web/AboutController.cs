/*
 * Serves the about page. Index gets the license summary from the event service and renders it, and
 * LicenseSummary renders a given summary as a partial view. SubmitNewLicense reads an uploaded
 * file into bytes, hands them to the service, then redirects back to Index.
 */
using System.Web;
using System.Web.Mvc;
using Elmerio.Product.EventBroker;

namespace Elmerio.EventBroker.Web
{
    public class AboutController : EventBrokerController
    {
        private const string IndexActionName = "Index";

        public ActionResult Index()
        {
            EventBrokerLicenseSummary licenseSummary = EventServiceClient.GetLicenseSummary();
            return View(licenseSummary);
        }

        public ActionResult LicenseSummary(EventBrokerLicenseSummary licenseSummary)
        {
            return PartialView(licenseSummary);
        }

        [HttpPost]
        public ActionResult SubmitNewLicense(HttpPostedFileBase licenseFile)
        {
            // A post with no file leaves a message in TempData, so the Index page can show it
            // after the redirect.
            if (licenseFile == null)
            {
                // No file provided
                TempData[TempDataMessageName] = AboutControllerResources.EnterFileMessage;
                return RedirectToAction(IndexActionName);
            }

            // A zero-length upload is not submitted; it redirects to Index with no message.
            if (licenseFile.ContentLength > 0)
            {
                using (var br = new System.IO.BinaryReader(licenseFile.InputStream))
                {
                    var buffer = br.ReadBytes(licenseFile.ContentLength);
                    EventServiceClient.SubmitLicenseFile(buffer);
                }
            }

            // Redirect to the Index action
            return RedirectToAction(IndexActionName);
        }
    }
}
