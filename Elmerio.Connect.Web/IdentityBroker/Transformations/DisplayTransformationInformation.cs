namespace Elmerio.Connect.Web
{
    using System;

    /// <summary>
    /// Which transformation a type-specific transformation page shows.
    /// </summary>
    public class DisplayTransformationInformation
    {
        /// <summary>Gets or sets the adapter id.</summary>
        public Guid AdapterId { get; set; }

        /// <summary>Gets or sets the transformation id.</summary>
        public Guid TransformationId { get; set; }
    }
}
