namespace ZenmeDor.Web
{
    using System.Web.Mvc;

    /// <summary>
    /// Registers a framework area: its name and its default route
    /// (<c>{area}/{controller}/{action}/{id}</c>) over the controllers of its namespace.
    /// </summary>
    public abstract class FrameworkAreaRegistrationBase : AreaRegistration
    {
        /// <inheritdoc/>
        public override void RegisterArea(AreaRegistrationContext context)
        {
            context.MapRoute(
                AreaName + "_default",
                AreaName + "/{controller}/{action}/{id}",
                new { action = "Index", id = UrlParameter.Optional },
                new[] { GetType().Namespace + "." + AreaName + ".Controllers" });
        }
    }
}
