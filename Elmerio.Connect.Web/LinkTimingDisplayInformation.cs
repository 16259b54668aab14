namespace Elmerio.Connect.Web
{
    using System;
    using ZenmeDor;
    using ZenmeDor.Web.Shared;
    using Elmerio.Plus.Link.Api.Shared;
    using Elmerio.Plus.Locker.Api.Shared;
    using Elmerio.Product.Plus;
    using Elmerio.Product.Plus.Configuration;

    /// <summary>
    /// Model object for LinkTimingDisplayInformation
    /// </summary>
    public class LinkTimingDisplayInformation
    {
        /// <summary>
        /// Gets or sets the timing information.
        /// </summary>
        /// <value>
        /// The timing information.
        /// </value>
        public ScheduleTimingInformation TimingInformation { get; set; }

        /// <summary>
        /// Gets or sets the timing description.
        /// </summary>
        /// <value>
        /// The timing description.
        /// </value>
        public System.Web.IHtmlString TimingDescription { get; set; }

        /// <summary>
        /// Gets or sets the next run.
        /// </summary>
        /// <value>
        /// The next run.
        /// </value>
        public TimeSpan NextRun { get; set; }
    }
}
