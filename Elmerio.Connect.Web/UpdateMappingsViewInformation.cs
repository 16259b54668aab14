namespace Elmerio.Connect.Web
{
    using System;
    using System.Collections.Generic;
    using ZenmeDor.Web.Shared;
    using Elmerio.Plus.Link.Api.Shared;
    using Elmerio.Plus.Locker.Api.Shared;
    using Elmerio.Product.Plus;
    using Elmerio.Product.Plus.Configuration;

    /// <summary>
    /// Model object for UpdateMappingsViewInformation
    /// </summary>
    public class UpdateMappingsViewInformation
    {
        /// <summary>
        /// Gets or sets the link id.
        /// </summary>
        /// <value>
        /// The link id.
        /// </value>
        public Guid LinkId { get; set; }

        /// <summary>
        /// Gets or sets the adapter id.
        /// </summary>
        /// <value>
        /// The adapter id.
        /// </value>
        public Guid AdapterId { get; set; }

        /// <summary>
        /// Gets or sets the name of the adapter.
        /// </summary>
        /// <value>
        /// The name of the adapter.
        /// </value>
        public string AdapterName { get; set; }

        /// <summary>
        /// Gets or sets the locker id.
        /// </summary>
        /// <value>
        /// The locker id.
        /// </value>
        public Guid LockerId { get; set; }

        /// <summary>
        /// Gets or sets the name of the locker.
        /// </summary>
        /// <value>
        /// The name of the locker.
        /// </value>
        public string LockerName { get; set; }

        /// <summary>
        /// Gets or sets the mappings.
        /// </summary>
        /// <value>
        /// The mappings.
        /// </value>
        public IEnumerable<MappingRemotingInformation> Mappings { get; set; }

        /// <summary>
        /// Gets or sets the mappings string real.
        /// </summary>
        /// <value>
        /// The mappings string real.
        /// </value>
        public string MappingsStringReal { get; set; }

        /// <summary>
        /// Gets or sets the left and right separator select values real arr string.
        /// </summary>
        /// <value>
        /// The left and right separator select values real arr string.
        /// </value>
        public string LeftAndRightSeparatorSelectValuesRealArrStr { get; set; }

        /// <summary>
        /// Gets or sets the left and right separatorselect values display arr string.
        /// </summary>
        /// <value>
        /// The left and right separatorselect values display arr string.
        /// </value>
        public string LeftAndRightSeparatorselectValuesDisplayArrStr { get; set; }

        /// <summary>
        /// Gets or sets the left and right separatorselect values display arr in column mapping string field display string.
        /// </summary>
        /// <value>
        /// The left and right separatorselect values display arr in column mapping string field display string.
        /// </value>
        public string LeftAndRightSeparatorselectValuesDisplayArrInColumnMappingStrFieldDisplayStr { get; set; }

        /// <summary>
        /// Gets or sets the available adapter fields array string.
        /// </summary>
        /// <value>
        /// The available adapter fields array string.
        /// </value>
        public string AvailableAdapterFieldsArrayString { get; set; }

        /// <summary>
        /// Gets or sets the available locker fields array string.
        /// </summary>
        /// <value>
        /// The available locker fields array string.
        /// </value>
        public string AvailableLockerFieldsArrayString { get; set; }

        /// <summary>
        /// Gets or sets the index of the left and right separator of select default value.
        /// </summary>
        /// <value>
        /// The index of the left and right separator of select default value.
        /// </value>
        public int LeftAndRightSeparatorIndexOfSelectDefaultValue { get; set; }
    }
}
