namespace ZenmeDor.Web
{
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
