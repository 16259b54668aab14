namespace Elmerio.Product.IdentityBroker
{
    using System;
    using ZenmeDor;

    /// <summary>
    /// The configuration of a distinguished name generator transformation.
    /// </summary>
    public interface IDistinguishedNameGeneratorTransformationInformation
    {
        /// <summary>Gets the field read.</summary>
        GroupedNameValueCollectionKey InputKey { get; }

        /// <summary>Gets the field written.</summary>
        GroupedNameValueCollectionKey GroupedTarget { get; }

        /// <summary>Gets a value indicating whether one value is written instead of many.</summary>
        bool FlattenToSingleValue { get; }

        /// <summary>Gets a value indicating whether entities without the field are skipped.</summary>
        bool SkipMissingData { get; }

        /// <summary>Gets the template of the names.</summary>
        string DistinguishedNameTemplate { get; }

        /// <summary>Gets the adapter whose names are generated.</summary>
        Guid? DistinguishedNameAdapterId { get; }
    }
}
