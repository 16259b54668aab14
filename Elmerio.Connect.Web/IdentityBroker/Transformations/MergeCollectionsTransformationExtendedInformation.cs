namespace Elmerio.Product.IdentityBroker
{
    using System.Collections.Generic;
    using ZenmeDor;

    /// <summary>
    /// Identity Broker API data contract: the configuration of a merge collections transformation.
    /// </summary>
    public class MergeCollectionsTransformationExtendedInformation
    {
        /// <summary>Gets or sets the field written.</summary>
        public GroupedNameValueCollectionKey TargetColumn { get; set; }

        /// <summary>Gets or sets a value indicating whether duplicate members are removed.</summary>
        public bool MembersDistinct { get; set; }

        /// <summary>Gets or sets the fields merged.</summary>
        public List<GroupedNameValueCollectionKey> SourceColumns { get; set; }
    }
}
