namespace Elmerio.Connect.Web
{
    using System;

    /// <summary>
    /// Where a new transformation goes: its adapter, the transformation it follows and its type.
    /// </summary>
    public class CreateTransformationInformation
    {
        /// <summary>Gets or sets the adapter id.</summary>
        public Guid AdapterId { get; set; }

        /// <summary>Gets or sets the transformation the new one follows (empty: first in the chain).</summary>
        public Guid PreviousTransformationId { get; set; }

        /// <summary>Gets or sets the transformation type (its factory name).</summary>
        public string Type { get; set; }
    }
}
