namespace Elmerio.Connect.Web
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Elmerio.Product.IdentityBroker;
    using ValueType = ZenmeDor.ValueType;

    /// <summary>
    /// The entity search page of a partition (adapter, connector or locker).
    /// </summary>
    public class SearchEntitiesViewInformation
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SearchEntitiesViewInformation"/> class.
        /// </summary>
        /// <param name="hiddenColumns">The columns the user has hidden.</param>
        /// <param name="schema">The value types of the partition's fields.</param>
        /// <param name="partitionId">The partition searched.</param>
        /// <param name="pageNumber">The page shown.</param>
        /// <param name="pageSize">The entities on a page.</param>
        /// <param name="totalCount">The entities matching.</param>
        /// <param name="searchContext">The search context.</param>
        /// <param name="title">The title of the search.</param>
        /// <param name="parentViewName">The view the search is embedded in, if any.</param>
        /// <param name="parentViewController">The controller of that view.</param>
        public SearchEntitiesViewInformation(IEnumerable<string> hiddenColumns, IDictionary<AdapterEntityValueCollectionKey, ValueType> schema,
            Guid partitionId, int pageNumber, int pageSize, int totalCount, string searchContext, string title,
            string parentViewName = null, string parentViewController = null)
        {
            var hidden = new HashSet<string>(hiddenColumns ?? Enumerable.Empty<string>());
            Schema = schema ?? new Dictionary<AdapterEntityValueCollectionKey, ValueType>();
            FieldVisibility = Schema.Keys.ToDictionary(key => key.ToString(), key => !hidden.Contains(key.ToString()));
            HiddenSchemaItems = FieldVisibility.Where(field => !field.Value).Select(field => field.Key).ToArray();
            PartitionId = partitionId;
            PageNumber = pageNumber;
            PageSize = pageSize;
            TotalCount = totalCount;
            SearchContext = searchContext;
            Title = title;
            ParentViewName = parentViewName;
            ParentViewController = parentViewController;
        }

        /// <summary>Gets the value types of the partition's fields.</summary>
        public IDictionary<AdapterEntityValueCollectionKey, ValueType> Schema { get; private set; }

        /// <summary>Gets whether each column is shown, by column name.</summary>
        public IDictionary<string, bool> FieldVisibility { get; private set; }

        /// <summary>Gets the hidden columns.</summary>
        public IEnumerable<string> HiddenSchemaItems { get; private set; }

        /// <summary>Gets the partition searched.</summary>
        public Guid PartitionId { get; private set; }

        /// <summary>Gets the page shown.</summary>
        public int PageNumber { get; private set; }

        /// <summary>Gets the entities on a page.</summary>
        public int PageSize { get; private set; }

        /// <summary>Gets the entities matching.</summary>
        public int TotalCount { get; private set; }

        /// <summary>Gets the search context.</summary>
        public string SearchContext { get; private set; }

        /// <summary>Gets the title of the search.</summary>
        public string Title { get; private set; }

        /// <summary>Gets or sets a value indicating whether the partition is an adapter.</summary>
        public bool IsAdapterContext { get; set; }

        /// <summary>Gets or sets information of the page showing the search.</summary>
        public string ExtraInformation { get; set; }

        /// <summary>Gets or sets the view the search is embedded in.</summary>
        public string ParentViewName { get; set; }

        /// <summary>Gets or sets the controller of the view the search is embedded in.</summary>
        public string ParentViewController { get; set; }

        /// <summary>Gets or sets a value indicating whether the search was started from an adapter.</summary>
        public bool? FromAdapter { get; set; }

        /// <summary>Gets or sets how rows can be selected.</summary>
        public DatatableSelectType DatatableSelectType { get; set; }
    }

    /// <summary>
    /// The form of one column search term.
    /// </summary>
    public class EntityColumnSearchViewInformation
    {
        /// <summary>Gets or sets a value indicating whether an existing term is edited.</summary>
        public bool EditMode { get; set; }

        /// <summary>Gets or sets the id of the edited term.</summary>
        public Guid SearchId { get; set; }

        /// <summary>Gets or sets the partition searched.</summary>
        public Guid PartitionId { get; set; }

        /// <summary>Gets or sets the column searched.</summary>
        public string SchemaKeyIdentifier { get; set; }

        /// <summary>Gets or sets the kind of term.</summary>
        public string Attribute { get; set; }

        /// <summary>Gets or sets the operator chosen for each kind of term.</summary>
        public IDictionary<string, string> OperatorSelections { get; set; }

        /// <summary>Gets or sets the operators of each kind of term.</summary>
        public IDictionary<string, string[]> AvailableOperatorSelections { get; set; }

        /// <summary>Gets or sets the operators of each kind of term with what they take.</summary>
        public IDictionary<string, Dictionary<string, IDisplayOperatorEntitySearchUtility>> CompleteAvailableOperatorSelections { get; set; }

        /// <summary>Gets or sets the value as text.</summary>
        public string Value { get; set; }

        /// <summary>Gets or sets the value of a date term.</summary>
        public DateTime DateValue { get; set; }

        /// <summary>Gets or sets the value of a date and time term.</summary>
        public DateTime DateTimeValue { get; set; }

        /// <summary>Gets or sets the value of a boolean term.</summary>
        public bool BooleanValue { get; set; }

        /// <summary>Gets or sets the value of a duration term.</summary>
        public TimeSpan TimeSpanValue { get; set; }

        /// <summary>Gets or sets a value indicating whether the form was filled with script (typed value fields).</summary>
        public bool IsScripted { get; set; }

        /// <summary>Gets or sets the value type of the column.</summary>
        public ValueType FieldDefinitionType { get; set; }

        /// <summary>Gets or sets the search context.</summary>
        public string SearchContext { get; set; }

        /// <summary>Gets or sets information of the page showing the search.</summary>
        public string ExtraInformation { get; set; }

        /// <summary>Gets or sets the view the search is embedded in.</summary>
        public string ParentViewName { get; set; }

        /// <summary>Gets or sets the controller of the view the search is embedded in.</summary>
        public string ParentViewController { get; set; }

        /// <summary>Gets or sets a value indicating whether the search was started from an adapter.</summary>
        public bool? FromAdapter { get; set; }

        /// <summary>Gets or sets how deep related entities are explored.</summary>
        public int ExploreDepth { get; set; }

        /// <summary>Gets or sets the partition of the page that embeds the search.</summary>
        public Guid ParentPartitionId { get; set; }
    }
}
