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

    /// <summary>The framework's core area.</summary>
    public class CoreFrameworkAreaRegistration : FrameworkAreaRegistrationBase
    {
        /// <inheritdoc/>
        public override string AreaName
        {
            get { return "Core"; }
        }
    }

    /// <summary>The schedules area (schedule screens).</summary>
    public class SchedulesFrameworkAreaRegistration : FrameworkAreaRegistrationBase
    {
        /// <inheritdoc/>
        public override string AreaName
        {
            get { return "Schedules"; }
        }
    }

    /// <summary>The logging area.</summary>
    public class LoggingFrameworkAreaRegistration : FrameworkAreaRegistrationBase
    {
        /// <inheritdoc/>
        public override string AreaName
        {
            get { return "Logging"; }
        }
    }

    /// <summary>The about area.</summary>
    public class AboutFrameworkAreaRegistration : FrameworkAreaRegistrationBase
    {
        /// <inheritdoc/>
        public override string AreaName
        {
            get { return "About"; }
        }
    }

    /// <summary>The alert area.</summary>
    public class AlertFrameworkAreaRegistration : FrameworkAreaRegistrationBase
    {
        /// <inheritdoc/>
        public override string AreaName
        {
            get { return "Alert"; }
        }
    }

    /// <summary>The site map area.</summary>
    public class SiteMapFrameworkAreaRegistration : FrameworkAreaRegistrationBase
    {
        /// <inheritdoc/>
        public override string AreaName
        {
            get { return "SiteMap"; }
        }
    }

    /// <summary>The core extensibility area.</summary>
    public class CoreExtensibilityAreaRegistration : FrameworkAreaRegistrationBase
    {
        /// <inheritdoc/>
        public override string AreaName
        {
            get { return "CoreExtensibility"; }
        }
    }

    /// <summary>The API area.</summary>
    public class ApiFrameworkAreaRegistration : FrameworkAreaRegistrationBase
    {
        /// <inheritdoc/>
        public override string AreaName
        {
            get { return "Api"; }
        }
    }
}
