namespace Elmerio.Communicators
{
    using System;
    using System.Collections.Generic;
    using ValueType = ZenmeDor.ValueType;

    /// <summary>
    /// The Identity Broker value type of each SharePoint 2007 profile property type.
    /// </summary>
    public class SharePoint2007ValueTypesToIdentityBrokerTypesDictionary : Dictionary<string, ValueType>
    {
        /// <summary>Initializes a new instance of the <see cref="SharePoint2007ValueTypesToIdentityBrokerTypesDictionary"/> class.</summary>
        public SharePoint2007ValueTypesToIdentityBrokerTypesDictionary()
            : base(StringComparer.OrdinalIgnoreCase)
        {
            SharePointProfileTypes.AddTo(this);
        }
    }
}
