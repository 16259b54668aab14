namespace ZenmeDor.Web
{
    using System.Linq;
    using System.Web.Mvc;

    /// <summary>
    /// Registers a framework area: its name and its default route
    /// (<c>{area}/{controller}/{action}/{id}</c>) over the controllers of its namespace. The route takes
    /// only the names of those controllers, so an address of the site's own that starts with the area's
    /// name (<c>About/Index</c>) goes on to the site's routes.
    /// </summary>
    public abstract class FrameworkAreaRegistrationBase : AreaRegistration
    {
        /// <inheritdoc/>
        public override void RegisterArea(AreaRegistrationContext context)
        {
            var controllerNamespace = GetType().Namespace + "." + AreaName + ".Controllers";
            var controllerNames = GetType().Assembly.GetTypes()
                .Where(type => type.Namespace == controllerNamespace && typeof(IController).IsAssignableFrom(type) && type.Name.EndsWith("Controller"))
                .Select(type => type.Name.Substring(0, type.Name.Length - "Controller".Length));
            context.MapRoute(
                AreaName + "_default",
                AreaName + "/{controller}/{action}/{id}",
                new { action = "Index", id = UrlParameter.Optional },
                new { controller = string.Join("|", controllerNames) },
                new[] { controllerNamespace });
        }
    }
}
