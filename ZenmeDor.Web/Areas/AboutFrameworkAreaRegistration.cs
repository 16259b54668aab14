/*
 * Gives FrameworkAreaRegistrationBase the area name "About"; this name is all the class sets.
 */
namespace ZenmeDor.Web
{
    /// <summary>The about area.</summary>
    public class AboutFrameworkAreaRegistration : FrameworkAreaRegistrationBase
    {
        /// <inheritdoc/>
        public override string AreaName
        {
            get { return "About"; }
        }
    }
}
