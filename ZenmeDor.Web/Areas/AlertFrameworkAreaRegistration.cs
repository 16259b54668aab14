/*
 * Gives FrameworkAreaRegistrationBase the area name "Alert"; this name is all the class sets.
 */
namespace ZenmeDor.Web
{
    /// <summary>The alert area.</summary>
    public class AlertFrameworkAreaRegistration : FrameworkAreaRegistrationBase
    {
        /// <inheritdoc/>
        public override string AreaName
        {
            get { return "Alert"; }
        }
    }
}
