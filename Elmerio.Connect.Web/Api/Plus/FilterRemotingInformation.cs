namespace Elmerio.Product.Plus
{
    using System;
    using System.Collections.Generic;
    using Elmerio.Product.IdentityBroker;

    /// <summary>
    /// A filter of a link (API data contract).
    /// </summary>
    public class FilterRemotingInformation : IFilterInformation
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="FilterRemotingInformation"/> class.
        /// </summary>
        public FilterRemotingInformation()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="FilterRemotingInformation"/> class.
        /// </summary>
        public FilterRemotingInformation(Guid key, AdapterEntityValueCollectionKey field, FilterOperatorType filterOperatorType, string filterValue)
        {
            Key = key;
            Field = field;
            FilterOperatorType = filterOperatorType;
            FilterValue = filterValue;
        }

        /// <summary>
        /// Gets or sets the filter identifier.
        /// </summary>
        public Guid Key { get; set; }

        /// <summary>
        /// Gets or sets the filtered field.
        /// </summary>
        public AdapterEntityValueCollectionKey Field { get; set; }

        /// <summary>
        /// Gets or sets the operator.
        /// </summary>
        public FilterOperatorType FilterOperatorType { get; set; }

        /// <summary>
        /// Gets or sets the value compared with.
        /// </summary>
        public string FilterValue { get; set; }
    }
}
