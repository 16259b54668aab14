namespace Elmerio.Connect.Web
{
    /// <summary>
    /// The view information a controller has chosen for the view it returns.
    /// </summary>
    public interface IControllerInformation
    {
        /// <summary>
        /// Gets the view information.
        /// </summary>
        object ViewInformation { get; }
    }
}
