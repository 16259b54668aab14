namespace Elmerio.Connect.Web
{
    using System;
    using System.Collections.Generic;
    using Elmerio.Product.IdentityBroker;
    using ValueType = ZenmeDor.ValueType;

    /// <summary>
    /// What an entity search asks for: partition, page, order, filters, and the schema it reads.
    /// </summary>
    public class EntityRetrievalInformation<TKey>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="EntityRetrievalInformation{TKey}"/> class.
        /// </summary>
        public EntityRetrievalInformation(Guid partition, int? skip, int? take, OrderingInformation orderingInformation,
            IDictionary<TKey, ValueType> schemaTypes, IEnumerable<FilterInformation> filterInformation,
            RemotingEntitySchemaConfiguration schema, string extraInformation, string parentViewName)
        {
            Partition = partition;
            Skip = skip;
            Take = take;
            OrderingInformation = orderingInformation;
            SchemaTypes = schemaTypes ?? new Dictionary<TKey, ValueType>();
            FilterInformation = filterInformation ?? new FilterInformation[0];
            Schema = schema;
            ExtraInformation = extraInformation;
            ParentViewName = parentViewName;
        }

        /// <summary>Gets the partition (adapter, connector or locker) searched.</summary>
        public Guid Partition { get; private set; }

        /// <summary>Gets how many entities to skip.</summary>
        public int? Skip { get; private set; }

        /// <summary>Gets how many entities to return.</summary>
        public int? Take { get; private set; }

        /// <summary>Gets the order of the result.</summary>
        public OrderingInformation OrderingInformation { get; private set; }

        /// <summary>Gets the value types of the partition's fields.</summary>
        public IDictionary<TKey, ValueType> SchemaTypes { get; private set; }

        /// <summary>Gets the filters.</summary>
        public IEnumerable<FilterInformation> FilterInformation { get; private set; }

        /// <summary>Gets the schema of the partition.</summary>
        public RemotingEntitySchemaConfiguration Schema { get; private set; }

        /// <summary>Gets or sets information of the page showing the search.</summary>
        public string ExtraInformation { get; set; }

        /// <summary>Gets or sets the view the search is embedded in.</summary>
        public string ParentViewName { get; set; }

        /// <summary>Gets or sets the controller of the view the search is embedded in.</summary>
        public string ParentViewController { get; set; }

        /// <summary>Gets or sets a value indicating whether the search was started from an adapter.</summary>
        public bool? FromAdapter { get; set; }

        /// <summary>Gets or sets the number of entities matching, whatever the page.</summary>
        public int TotalCount { get; set; }
    }
}
