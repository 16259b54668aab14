/*
 * Gives FrameworkAreaRegistrationBase the area name "Api"; this name is all the class sets.
 */
namespace ZenmeDor.Web
{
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
