/*
 * Home pages of the management site, restricted to the Elmerio.Event.Service.Read role, with
 * rejected requests redirected by EventBrokerAuthorizeAttribute. Index shows service status and
 * current alerts, and Scheduler renders the operation engine state as a partial. EnableScheduler
 * and DisableScheduler call the service and then redirect to Index.
 */
using System;
using System.Web.Mvc;

using Elmerio.Product.EventBroker;

namespace Elmerio.EventBroker.Web
{
    [EventBrokerAuthorize(Roles = "Elmerio.Event.Service.Read")]
    public class HomeController : EventBrokerController
    {
        public ActionResult Index()
        {
            var eventClientStatus = EventServiceClient.GetStatus();
            var serverNotfications = EventServiceClient.GetCurrentAlerts();

            HomeModel eventServiceInformation = new HomeModel(eventClientStatus, serverNotfications);
            return View(eventServiceInformation);
        }

        public ActionResult Scheduler()
        {
            var eventClientStatus = EventServiceClient.GetStatus();
            return PartialView(eventClientStatus.OperationEngineStatus.State);
        }

        public ActionResult EnableScheduler()
        {
            try
            {
                EventServiceClient.StartScheduler();

                // TempData outlasts the redirect, so the next Index request can show this message.
                TempData[TempDataMessageName] = HomeControllerResources.SchedulerEnabledMessage;
            }
            catch (Exception exception)
            {
                // Any failure from the service call is caught, and its message is shown on Index
                // instead of an error page.
                TempData[TempDataMessageName] = exception.Message;
            }

            return RedirectToAction(IndexView);
        }

        public ActionResult DisableScheduler()
        {
            try
            {
                EventServiceClient.StopScheduler();

                TempData[TempDataMessageName] = HomeControllerResources.SchedulerDisabledMessage;
            }
            catch (Exception exception)
            {
                TempData[TempDataMessageName] = exception.Message;
            }

            return RedirectToAction(IndexView);
        }
	}
}
