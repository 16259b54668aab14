/*
 * Registers the "Framework" MVC area so that Framework/{controller}/{action}/{id} URLs reach its
 * controllers.
 */
using System.Web.Mvc;

namespace Elmerio.Connect.Web.Areas.Framework
{
	public class FrameworkAreaRegistration : AreaRegistration 
	{
		public override string AreaName 
		{
			get 
			{
				return "Framework";
			}
		}

		public override void RegisterArea(AreaRegistrationContext context) 
		{
			// The action defaults to Index and the id may be left out; controllers are looked up
			// in the listed namespace.
			context.MapRoute("Framework_default", "Framework/{controller}/{action}/{id}", new { action = "Index", id = UrlParameter.Optional }, new[] { "ZenmeDor.Web" });
		}
	}
}
