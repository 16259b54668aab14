namespace Elmerio.Connect.Web
{
    using System;

    /// <summary>
    /// What every transformation form carries: where the transformation stands in its adapter's chain.
    /// </summary>
    public class TransformationDetailsViewInformation
    {
        /// <summary>Gets or sets the adapter id.</summary>
        public Guid AdapterId { get; set; }

        /// <summary>Gets or sets the transformation id (empty for a new transformation).</summary>
        public Guid TransformationId { get; set; }

        /// <summary>Gets or sets the transformation the transformation follows (empty: first in the chain).</summary>
        public Guid PreviousTransformationId { get; set; }

        /// <summary>Gets or sets the transformation type (its factory name).</summary>
        public string TransformationType { get; set; }

        /// <summary>Gets or sets the adapter's name.</summary>
        public string AdapterName { get; set; }
    }
}
