namespace ZenmeDor.Web
{
    using System;

    /// <summary>
    /// Where the value of a <see cref="DynamicValueMappingAttribute"/> is read from, and how it is
    /// handed to the site map nodes around the action.
    /// </summary>
    public enum DynamicValueMappingType
    {
        /// <summary>No particular source: the action parameter of that name.</summary>
        None,

        /// <summary>An action parameter.</summary>
        Parameter,

        /// <summary>A route value.</summary>
        Route,

        /// <summary>The route data.</summary>
        RouteData,

        /// <summary>A route value or the query string.</summary>
        RouteOrQuery,

        /// <summary>The route value data.</summary>
        RouteValueData,

        /// <summary>The query string.</summary>
        QueryString,

        /// <summary>A posted form field.</summary>
        Form,

        /// <summary>A model binding.</summary>
        Binding,

        /// <summary>A value.</summary>
        Value,

        /// <summary>The value read as a Guid.</summary>
        AsGuid,

        /// <summary>The value read as a string.</summary>
        AsString,

        /// <summary>Shown on the node.</summary>
        Show,

        /// <summary>Hidden on the node.</summary>
        Hide,

        /// <summary>The value belongs to the parent node.</summary>
        BelongsToParent,

        /// <summary>The value is local to the node.</summary>
        Local,

        /// <summary>The value applies to all nodes.</summary>
        Global,

        /// <summary>The value is relative to the node.</summary>
        Relative,

        /// <summary>The value is mapped to a dynamic value of the same key.</summary>
        MapToDynamicValue,

        /// <summary>The value is kept in the node's specific extra information.</summary>
        SpecificExtraInformation,

        /// <summary>The value is applied when the parent tree nodes are generated.</summary>
        WhenParentTreeNodesAreGenerated,

        /// <summary>The value is applied when the child tree nodes are generated.</summary>
        WhenChildTreeNodesAreGenerated,

        /// <summary>The value is applied on every failure.</summary>
        AllFailures,
    }

    /// <summary>
    /// Maps a request value of an action (a parameter, route value or form field) to a key of the
    /// site map's dynamic values, so the node's parents (e.g. "LinkDetails") link back with the same id.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method | AttributeTargets.Class, AllowMultiple = true, Inherited = true)]
    public class DynamicValueMappingAttribute : Attribute
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DynamicValueMappingAttribute"/> class.
        /// </summary>
        public DynamicValueMappingAttribute()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DynamicValueMappingAttribute"/> class.
        /// </summary>
        /// <param name="routeValueKey">The key of the site map value.</param>
        /// <param name="actionParameterName">The name of the action parameter (or request value) holding it.</param>
        public DynamicValueMappingAttribute(string routeValueKey, string actionParameterName)
            : this(routeValueKey, actionParameterName, DynamicValueMappingType.None)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DynamicValueMappingAttribute"/> class.
        /// </summary>
        /// <param name="routeValueKey">The key of the site map value.</param>
        /// <param name="actionParameterName">The name of the action parameter (or request value) holding it.</param>
        /// <param name="mappingType">Where the value is read from.</param>
        public DynamicValueMappingAttribute(string routeValueKey, string actionParameterName, DynamicValueMappingType mappingType)
        {
            RouteValueKey = routeValueKey;
            ActionParameterName = actionParameterName;
            MappingType = mappingType;
        }

        /// <summary>
        /// Gets or sets the key of the site map value.
        /// </summary>
        public string RouteValueKey { get; set; }

        /// <summary>
        /// Gets or sets the name of the action parameter (or request value) holding the value.
        /// </summary>
        public string ActionParameterName { get; set; }

        /// <summary>
        /// Gets or sets where the value is read from.
        /// </summary>
        public DynamicValueMappingType MappingType { get; set; }
    }
}
