/*
 * Gives FrameworkAreaRegistrationBase the area name "CoreExtensibility"; this name is all the
 * class sets.
 */
namespace ZenmeDor.Web
{
    /// <summary>The core extensibility area.</summary>
    public class CoreExtensibilityAreaRegistration : FrameworkAreaRegistrationBase
    {
        /// <inheritdoc/>
        public override string AreaName
        {
            get { return "CoreExtensibility"; }
        }
    }
}
