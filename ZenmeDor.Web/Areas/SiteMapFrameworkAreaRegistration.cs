/*
 * Gives FrameworkAreaRegistrationBase the area name "SiteMap"; this name is all the class sets.
 */
namespace ZenmeDor.Web
{
    /// <summary>The site map area.</summary>
    public class SiteMapFrameworkAreaRegistration : FrameworkAreaRegistrationBase
    {
        /// <inheritdoc/>
        public override string AreaName
        {
            get { return "SiteMap"; }
        }
    }
}
