namespace ZenmeDor.Web
{
    using System.Web.Mvc;

    /// <summary>The schedules area (schedule screens).</summary>
    public class SchedulesFrameworkAreaRegistration : FrameworkAreaRegistrationBase
    {
        /// <inheritdoc/>
        public override string AreaName
        {
            get { return "Schedules"; }
        }
    }
}
