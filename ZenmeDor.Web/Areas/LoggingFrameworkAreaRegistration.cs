/*
 * Gives FrameworkAreaRegistrationBase the area name "Logging"; this name is all the class sets.
 */
namespace ZenmeDor.Web
{
    /// <summary>The logging area.</summary>
    public class LoggingFrameworkAreaRegistration : FrameworkAreaRegistrationBase
    {
        /// <inheritdoc/>
        public override string AreaName
        {
            get { return "Logging"; }
        }
    }
}
