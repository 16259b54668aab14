namespace Elmerio.Product.IdentityBroker
{
    using System;
    using ZenmeDor;

    /// <summary>
    /// Identity Broker API data contract: the configuration of a distinguished name generator transformation.
    /// </summary>
    public class DistinguishedNameConverterTransformationExtendedInformation
    {
        /// <summary>Gets or sets the field read.</summary>
        public GroupedNameValueCollectionKey InputKey { get; set; }

        /// <summary>Gets or sets the field written.</summary>
        public GroupedNameValueCollectionKey GroupedTarget { get; set; }

        /// <summary>Gets or sets a value indicating whether one value is written instead of many.</summary>
        public bool FlattenToSingleValue { get; set; }

        /// <summary>Gets or sets a value indicating whether entities without the field are skipped.</summary>
        public bool SkipMissingData { get; set; }

        /// <summary>Gets or sets the template of the names.</summary>
        public string DistinguishedNameTemplate { get; set; }

        /// <summary>Gets or sets the adapter whose names are generated.</summary>
        public Guid? DistinguishedNameAdapterId { get; set; }
    }
}
