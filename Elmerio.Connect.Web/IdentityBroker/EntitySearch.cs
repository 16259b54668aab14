namespace Elmerio.Connect.Web
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Web;
    using Elmerio.Product.IdentityBroker;
    using ZenmeDor;
    using ValueType = ZenmeDor.ValueType;

    /// <summary>
    /// One search term on a column of an entity search: the column, the kind of term (attribute,
    /// e.g. "Value" or "Is-Null"), the operator and the value.
    /// </summary>
    public interface IIdentifierEntitySearchInformation
    {
        /// <summary>Gets the column (field) searched.</summary>
        string Identifier { get; }

        /// <summary>Gets the operator.</summary>
        string Operator { get; }

        /// <summary>Gets the value.</summary>
        string Value { get; }

        /// <summary>Gets the kind of term.</summary>
        string Attribute { get; }
    }

    /// <summary>
    /// A search term on a column of an entity search.
    /// </summary>
    [Serializable]
    public class IdentifierEntitySearchInformation : IIdentifierEntitySearchInformation
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="IdentifierEntitySearchInformation"/> class.
        /// </summary>
        public IdentifierEntitySearchInformation(string identifier, string searchOperator, string value, string attribute)
        {
            Identifier = identifier;
            Operator = searchOperator;
            Value = value;
            Attribute = attribute;
        }

        /// <inheritdoc/>
        public string Identifier { get; private set; }

        /// <inheritdoc/>
        public string Operator { get; private set; }

        /// <inheritdoc/>
        public string Value { get; private set; }

        /// <inheritdoc/>
        public string Attribute { get; private set; }
    }

    /// <summary>
    /// An operator of a search: what it is shown as and the type of value it takes.
    /// </summary>
    public interface IDisplayOperatorEntitySearchUtility
    {
        /// <summary>Gets the operator as the API's search takes it.</summary>
        string Operator { get; }

        /// <summary>Gets the type of the value the operator compares with.</summary>
        ValueType ValueType { get; }
    }

    /// <summary>
    /// An operator of a search on entities of type <typeparamref name="TEntity"/> keyed by <typeparamref name="TKey"/>.
    /// </summary>
    public interface IOperatorEntitySearchUtility<TKey, TEntity, TIEntity> : IDisplayOperatorEntitySearchUtility
    {
    }

    /// <summary>
    /// The operators a column of one value type can be searched with, by kind of term and operator.
    /// </summary>
    public interface IOperableIdentifierEntitySearchUtility<TOperator, TKey, TEntity, TIEntity>
    {
        /// <summary>Gets the operators by kind of term ("Value", "Is-Null") and operator.</summary>
        IDictionary<string, IDictionary<string, TOperator>> SupportedOperatorUtilities { get; }
    }

    /// <summary>
    /// An operator of a search.
    /// </summary>
    public class OperatorEntitySearchUtility<TKey, TEntity, TIEntity> : IOperatorEntitySearchUtility<TKey, TEntity, TIEntity>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="OperatorEntitySearchUtility{TKey, TEntity, TIEntity}"/> class.
        /// </summary>
        public OperatorEntitySearchUtility(string searchOperator, ValueType valueType)
        {
            Operator = searchOperator;
            ValueType = valueType;
        }

        /// <inheritdoc/>
        public string Operator { get; private set; }

        /// <inheritdoc/>
        public ValueType ValueType { get; private set; }
    }

    /// <summary>
    /// The operators of one value type.
    /// </summary>
    public class OperableIdentifierEntitySearchUtility<TKey, TEntity, TIEntity>
        : IOperableIdentifierEntitySearchUtility<IOperatorEntitySearchUtility<TKey, TEntity, TEntity>, TKey, TEntity, TEntity>
    {
        /// <summary>The kind of term comparing the value.</summary>
        public const string ValueAttribute = "Value";

        /// <summary>The kind of term testing for no value.</summary>
        public const string IsNullAttribute = "Is-Null";

        /// <summary>
        /// Initializes a new instance of the <see cref="OperableIdentifierEntitySearchUtility{TKey, TEntity, TIEntity}"/> class.
        /// </summary>
        /// <param name="valueType">The value type of the column.</param>
        /// <param name="valueOperators">The operators comparing a value; none when the type cannot be compared.</param>
        public OperableIdentifierEntitySearchUtility(ValueType valueType, IEnumerable<string> valueOperators)
        {
            SupportedOperatorUtilities = new Dictionary<string, IDictionary<string, IOperatorEntitySearchUtility<TKey, TEntity, TEntity>>>();
            var comparing = valueOperators.ToDictionary(searchOperator => searchOperator, searchOperator => (IOperatorEntitySearchUtility<TKey, TEntity, TEntity>)new OperatorEntitySearchUtility<TKey, TEntity, TEntity>(searchOperator, valueType));
            if (comparing.Any())
            {
                SupportedOperatorUtilities[ValueAttribute] = comparing;
            }

            SupportedOperatorUtilities[IsNullAttribute] = new[] { "==", "!=" }.ToDictionary(searchOperator => searchOperator, searchOperator => (IOperatorEntitySearchUtility<TKey, TEntity, TEntity>)new OperatorEntitySearchUtility<TKey, TEntity, TEntity>(searchOperator, ValueType.Boolean));
        }

        /// <inheritdoc/>
        public IDictionary<string, IDictionary<string, IOperatorEntitySearchUtility<TKey, TEntity, TEntity>>> SupportedOperatorUtilities { get; private set; }
    }

    /// <summary>
    /// The search operators of each value type.
    /// </summary>
    public class ValueTypeUtilityDictionary<TKey, TEntity, TIEntity>
        : Dictionary<ValueType, IOperableIdentifierEntitySearchUtility<IOperatorEntitySearchUtility<TKey, TEntity, TEntity>, TKey, TEntity, TEntity>>
    {
        private static readonly string[] Equality = { "==", "!=" };

        private static readonly string[] Ordered = { "==", "!=", "<", "<=", ">", ">=" };

        private static readonly string[] Text = { "==", "!=", "Contains", "StartsWith", "EndsWith" };

        /// <summary>
        /// Initializes a new instance of the <see cref="ValueTypeUtilityDictionary{TKey, TEntity, TIEntity}"/> class.
        /// </summary>
        /// <param name="keyFactory">Makes the key of a column from its name.</param>
        public ValueTypeUtilityDictionary(Func<string, TKey> keyFactory)
        {
            if (keyFactory == null)
            {
                throw new ArgumentNullException("keyFactory");
            }

            KeyFactory = keyFactory;
            foreach (var type in new[] { ValueType.String, ValueType.DistinguishedName })
            {
                Add(type, Text);
            }

            foreach (var type in new[] { ValueType.Integer, ValueType.Long, ValueType.Decimal, ValueType.Double, ValueType.Float, ValueType.Byte, ValueType.SByte, ValueType.Int16, ValueType.UInt16, ValueType.Date, ValueType.DateTime, ValueType.Timestamp, ValueType.TimeSpan, ValueType.Time })
            {
                Add(type, Ordered);
            }

            foreach (var type in new[] { ValueType.Boolean, ValueType.Guid, ValueType.Flag })
            {
                Add(type, Equality);
            }

            foreach (var type in new[] { ValueType.Binary, ValueType.Group, ValueType.Unknown })
            {
                Add(type, new string[0]);
            }

            foreach (var type in Keys.Where(type => type != ValueType.Unknown).ToArray())
            {
                Add(type | ValueType.MultiValue, this[type].SupportedOperatorUtilities.ContainsKey(OperableIdentifierEntitySearchUtility<TKey, TEntity, TIEntity>.ValueAttribute) ? Equality : new string[0]);
            }
        }

        /// <summary>
        /// Gets what makes the key of a column from its name.
        /// </summary>
        public Func<string, TKey> KeyFactory { get; private set; }

        private void Add(ValueType type, IEnumerable<string> operators)
        {
            this[type] = new OperableIdentifierEntitySearchUtility<TKey, TEntity, TIEntity>(type, operators);
        }
    }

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

    /// <summary>
    /// Reads the entities an entity search asks for.
    /// </summary>
    public delegate IEnumerable<EntityInformation> EntityRetrieval(EntityRetrievalInformation<AdapterEntityValueCollectionKey> information);

    /// <summary>
    /// The route values of the page an entity search embedded in another page returns to.
    /// </summary>
    public delegate object SearchRetrieval(EntityColumnSearchViewInformation information);

    /// <summary>
    /// The row selection of an entity search embedded in another page.
    /// </summary>
    public delegate DatatableSelectType DatatableSelectTypeRetrieval(SearchEntitiesViewInformation information);

    /// <summary>
    /// How the rows of an entity table can be selected.
    /// </summary>
    public enum DatatableSelectType
    {
        /// <summary>Rows cannot be selected.</summary>
        None,

        /// <summary>One row can be selected.</summary>
        Single,

        /// <summary>Several rows can be selected.</summary>
        Multiple,

        /// <summary>One row is selected by clicking it (the controllers' name of <see cref="Single"/>).</summary>
        Select = Single,

        /// <summary>Rows are selected with check boxes (the controllers' name of <see cref="Multiple"/>).</summary>
        Checkbox = Multiple
    }

    /// <summary>
    /// The entity readers of the search contexts (the standard context reads through the API's entity search).
    /// </summary>
    public class AdapterContextProvider : SingletonBase<AdapterContextProvider, AdapterContextProvider>
    {
        private AdapterContextProvider()
        {
            EntityRetrieval = new Dictionary<string, EntityRetrieval>();
        }

        /// <summary>Gets the entity readers by search context.</summary>
        public IDictionary<string, EntityRetrieval> EntityRetrieval { get; private set; }
    }

    /// <summary>
    /// The return routes of entity searches embedded in other pages, by the name of that page's view.
    /// </summary>
    public class SearchRetrievalProvider : SingletonBase<SearchRetrievalProvider, SearchRetrievalProvider>
    {
        private SearchRetrievalProvider()
        {
            SearchRetrieval = new Dictionary<string, SearchRetrieval>();
        }

        /// <summary>Gets the return routes by view name.</summary>
        public IDictionary<string, SearchRetrieval> SearchRetrieval { get; private set; }
    }

    /// <summary>
    /// The row selection of entity searches embedded in other pages, by the name of that page's view.
    /// </summary>
    public class DatatableSelectTypeRetrievalProvider : SingletonBase<DatatableSelectTypeRetrievalProvider, DatatableSelectTypeRetrievalProvider>
    {
        private DatatableSelectTypeRetrievalProvider()
        {
            DatatableSelectTypeRetrieval = new Dictionary<string, DatatableSelectTypeRetrieval>();
        }

        /// <summary>Gets the row selection by view name.</summary>
        public IDictionary<string, DatatableSelectTypeRetrieval> DatatableSelectTypeRetrieval { get; private set; }
    }

    /// <summary>
    /// The search terms of each partition, kept in the user's session.
    /// </summary>
    public class EntitySearchInformationConsumer
    {
        private const string SessionKey = "EntitySearchInformation";

        private readonly Func<HttpSessionStateBase> _Session;

        /// <summary>
        /// Initializes a new instance of the <see cref="EntitySearchInformationConsumer"/> class.
        /// </summary>
        public EntitySearchInformationConsumer(Func<HttpSessionStateBase> session)
        {
            if (session == null)
            {
                throw new ArgumentNullException("session");
            }

            _Session = session;
        }

        /// <summary>
        /// The search terms of a partition by their id (empty when it has none).
        /// </summary>
        public IDictionary<Guid, IIdentifierEntitySearchInformation> Get(Guid partitionId)
        {
            return Terms(partitionId);
        }

        /// <summary>
        /// Adds a search term to a partition.
        /// </summary>
        public Guid Add(Guid partitionId, IIdentifierEntitySearchInformation information)
        {
            var id = Guid.NewGuid();
            Terms(partitionId)[id] = information;
            return id;
        }

        /// <summary>
        /// Replaces a search term of a partition.
        /// </summary>
        public void Update(Guid partitionId, Guid searchId, IIdentifierEntitySearchInformation information)
        {
            Terms(partitionId)[searchId] = information;
        }

        /// <summary>
        /// Removes a search term of a partition.
        /// </summary>
        public void Remove(Guid partitionId, Guid searchId)
        {
            Terms(partitionId).Remove(searchId);
        }

        private IDictionary<Guid, IIdentifierEntitySearchInformation> Terms(Guid partitionId)
        {
            var all = SessionValue<Dictionary<Guid, Dictionary<Guid, IIdentifierEntitySearchInformation>>>(_Session(), SessionKey);
            Dictionary<Guid, IIdentifierEntitySearchInformation> terms;
            if (!all.TryGetValue(partitionId, out terms))
            {
                terms = new Dictionary<Guid, IIdentifierEntitySearchInformation>();
                all[partitionId] = terms;
            }

            return terms;
        }

        /// <summary>
        /// A value of the session, created when missing (a request without session gets a fresh one each time).
        /// </summary>
        internal static T SessionValue<T>(HttpSessionStateBase session, string key) where T : class, new()
        {
            var value = session == null ? null : session[key] as T;
            if (value == null)
            {
                value = new T();
                if (session != null)
                {
                    session[key] = value;
                }
            }

            return value;
        }
    }

    /// <summary>
    /// Which columns of each partition's entity table the user has hidden, kept in the user's session.
    /// </summary>
    public class EntitySearchColumnVisibilityConsumer
    {
        private const string SessionKey = "EntitySearchColumnVisibility";

        private readonly Func<HttpSessionStateBase> _Session;

        /// <summary>
        /// Initializes a new instance of the <see cref="EntitySearchColumnVisibilityConsumer"/> class.
        /// </summary>
        public EntitySearchColumnVisibilityConsumer(Func<HttpSessionStateBase> session)
        {
            if (session == null)
            {
                throw new ArgumentNullException("session");
            }

            _Session = session;
        }

        /// <summary>
        /// The hidden columns of a partition.
        /// </summary>
        public ISet<string> Get(Guid partitionId)
        {
            var all = EntitySearchInformationConsumer.SessionValue<Dictionary<Guid, HashSet<string>>>(_Session(), SessionKey);
            HashSet<string> hidden;
            if (!all.TryGetValue(partitionId, out hidden))
            {
                hidden = new HashSet<string>();
                all[partitionId] = hidden;
            }

            return hidden;
        }

        /// <summary>
        /// Hides a shown column or shows a hidden one.
        /// </summary>
        public void Toggle(Guid partitionId, string columnName)
        {
            var hidden = Get(partitionId);
            if (!hidden.Remove(columnName))
            {
                hidden.Add(columnName);
            }
        }
    }
}
