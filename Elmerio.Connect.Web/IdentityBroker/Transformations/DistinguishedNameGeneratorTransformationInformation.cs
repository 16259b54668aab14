/*
 * Holds the settings of a distinguished name generator transformation. It is filled once by the
 * constructor and read through the interface's properties. The private setters leave the values
 * unchanged after construction.
 */
namespace Elmerio.Product.IdentityBroker
{
    using System;
    using ZenmeDor;

    /// <summary>
    /// The configuration of a distinguished name generator transformation.
    /// </summary>
    public class DistinguishedNameGeneratorTransformationInformation : IDistinguishedNameGeneratorTransformationInformation
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DistinguishedNameGeneratorTransformationInformation"/> class.
        /// </summary>
        public DistinguishedNameGeneratorTransformationInformation(GroupedNameValueCollectionKey inputKey, GroupedNameValueCollectionKey groupedTarget, bool flattenToSingleValue, bool skipMissingData, string distinguishedNameTemplate, Guid? distinguishedNameAdapterId)
        {
            // The constructor checks nothing. Null keys, a null template or any string are stored
            // exactly as passed.
            InputKey = inputKey;
            GroupedTarget = groupedTarget;
            // FlattenToSingleValue and SkipMissingData are independent flags; this class enforces
            // no combination of them.
            FlattenToSingleValue = flattenToSingleValue;
            SkipMissingData = skipMissingData;
            DistinguishedNameTemplate = distinguishedNameTemplate;
            // DistinguishedNameAdapterId is nullable, so leaving it unset is a valid state that
            // readers of the property must handle.
            DistinguishedNameAdapterId = distinguishedNameAdapterId;
        }

        /// <inheritdoc/>
        public GroupedNameValueCollectionKey InputKey { get; private set; }

        /// <inheritdoc/>
        public GroupedNameValueCollectionKey GroupedTarget { get; private set; }

        /// <inheritdoc/>
        public bool FlattenToSingleValue { get; private set; }

        /// <inheritdoc/>
        public bool SkipMissingData { get; private set; }

        /// <inheritdoc/>
        public string DistinguishedNameTemplate { get; private set; }

        /// <inheritdoc/>
        public Guid? DistinguishedNameAdapterId { get; private set; }
    }
}
