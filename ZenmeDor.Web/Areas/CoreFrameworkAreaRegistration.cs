/*
 * Gives FrameworkAreaRegistrationBase the area name "Core"; this name is all the class sets.
 */
namespace ZenmeDor.Web
{
    /// <summary>The framework's core area.</summary>
    public class CoreFrameworkAreaRegistration : FrameworkAreaRegistrationBase
    {
        /// <inheritdoc/>
        public override string AreaName
        {
            get { return "Core"; }
        }
    }
}
