namespace Elmerio.Product.IdentityBroker
{
    using System.Collections.Generic;
    using ZenmeDor;

    /// <summary>
    /// The configuration of a merge collections transformation.
    /// </summary>
    public interface IMergeCollectionsTransformationInformation
    {
        /// <summary>Gets the field written.</summary>
        GroupedNameValueCollectionKey TargetColumn { get; }

        /// <summary>Gets a value indicating whether duplicate members are removed.</summary>
        bool MembersDistinct { get; }

        /// <summary>Gets the fields merged.</summary>
        IEnumerable<GroupedNameValueCollectionKey> SourceColumns { get; }
    }
}
