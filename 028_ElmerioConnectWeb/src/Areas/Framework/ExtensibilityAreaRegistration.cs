using System.Web.Mvc;

namespace Elmerio.Connect.Web.Areas.Framework
{
	/// <summary>
	/// The area name is what MVC uses to route and locate views for this area; RegisterArea maps no
	/// routes here.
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
		}
	}
}
