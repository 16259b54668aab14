namespace Elmerio.Product.IdentityBroker
{
    using System.Collections.Generic;
    using System.Linq;
    using ZenmeDor;

    /// <summary>
    /// The configuration of a merge collections transformation.
    /// </summary>
    public class MergeCollectionsTransformationInformation : IMergeCollectionsTransformationInformation
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="MergeCollectionsTransformationInformation"/> class.
        /// </summary>
        public MergeCollectionsTransformationInformation(GroupedNameValueCollectionKey targetColumn, bool membersDistinct, IEnumerable<GroupedNameValueCollectionKey> sourceColumns)
        {
            TargetColumn = targetColumn;
            MembersDistinct = membersDistinct;
            SourceColumns = (sourceColumns ?? Enumerable.Empty<GroupedNameValueCollectionKey>()).ToList();
        }

        /// <inheritdoc/>
        public GroupedNameValueCollectionKey TargetColumn { get; private set; }

        /// <inheritdoc/>
        public bool MembersDistinct { get; private set; }

        /// <inheritdoc/>
        public IEnumerable<GroupedNameValueCollectionKey> SourceColumns { get; private set; }
    }
}
