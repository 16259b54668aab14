using System.Web.Mvc;

namespace Elmerio.Connect.Web.Areas.Framework
{
	/// <summary>
	/// The area name is what MVC uses to route and locate views for this area; RegisterArea maps the
	/// area's route over the Connect (Plus) controllers.
	/// </summary>
	public class ExtensibilityAreaRegistration : AreaRegistration 
	{
		public override string AreaName 
		{
			get 
			{
				return "Extensibility";
			}
		}

		public override void RegisterArea(AreaRegistrationContext context) 
		{
			context.MapRoute("Extensibility_default", "Extensibility/{controller}/{action}/{id}", new { action = "Index", id = UrlParameter.Optional }, new[] { "Elmerio.Connect.Web", "ZenmeDor.Web" });
		}
	}
}
