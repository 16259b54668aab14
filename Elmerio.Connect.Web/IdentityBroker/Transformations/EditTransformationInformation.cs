namespace Elmerio.Connect.Web
{
    using System;

    /// <summary>
    /// Which transformation a type-specific transformation form edits.
    /// </summary>
    public class EditTransformationInformation
    {
        /// <summary>Gets or sets the adapter id.</summary>
        public Guid AdapterId { get; set; }

        /// <summary>Gets or sets the transformation id.</summary>
        public Guid TransformationId { get; set; }
    }
}
