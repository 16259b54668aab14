namespace ZenmeDor.Web
{
    using System;
    using System.Reflection;

    /// <summary>
    /// Places an action in the site map: its key, the resource class holding its title (resource
    /// property key + "Title") and description (key + "Description"), and its parent's key.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method, AllowMultiple = false, Inherited = true)]
    public class ElmerioSiteNodeAttribute : Attribute
    {
        /// <summary>
        /// The suffix of the resource property holding a node's description.
        /// </summary>
        public const string DescriptionSuffix = "Description";

        /// <summary>
        /// The suffix of the resource property holding a node's title.
        /// </summary>
        public const string TitleSuffix = "Title";

        /// <summary>
        /// Initializes a new instance of the <see cref="ElmerioSiteNodeAttribute"/> class.
        /// </summary>
        /// <param name="key">The node key.</param>
        /// <param name="resourceType">The resource class holding the title and description.</param>
        /// <param name="parentKey">The key of the parent node; null for a top node.</param>
        public ElmerioSiteNodeAttribute(string key, Type resourceType, string parentKey)
        {
            if (key == null)
            {
                throw new ArgumentNullException("key");
            }

            Key = key;
            ResourceType = resourceType;
            ParentKey = parentKey;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ElmerioSiteNodeAttribute"/> class whose key
        /// and parent are given by <see cref="Resource"/> and <see cref="Parent"/>.
        /// </summary>
        /// <param name="resourceType">The resource class holding the title and description.</param>
        public ElmerioSiteNodeAttribute(Type resourceType)
        {
            ResourceType = resourceType;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ElmerioSiteNodeAttribute"/> class whose key,
        /// resource class and parent are given by <see cref="Title"/>, <see cref="ResourceType"/> and <see cref="ParentKey"/>.
        /// </summary>
        public ElmerioSiteNodeAttribute()
        {
        }

        /// <summary>
        /// Gets the node key.
        /// </summary>
        public string Key { get; private set; }

        /// <summary>
        /// Gets or sets the node key (the name of its resources).
        /// </summary>
        public string Resource
        {
            get { return Key; }
            set { Key = value; }
        }

        /// <summary>
        /// Gets or sets the key of the parent node.
        /// </summary>
        public string Parent
        {
            get { return ParentKey; }
            set { ParentKey = value; }
        }

        /// <summary>
        /// Gets or sets the resource class holding the title and description.
        /// </summary>
        public Type ResourceType { get; set; }

        /// <summary>
        /// Gets or sets the key of the parent node.
        /// </summary>
        public string ParentKey { get; set; }

        /// <summary>
        /// Gets or sets the MVC area of the node's action.
        /// </summary>
        public string Area { get; set; }

        /// <summary>
        /// Gets or sets the key of a registered dynamic title (see <c>AddTitleRetrieval</c>).
        /// </summary>
        public string DynamicTitle { get; set; }

        /// <summary>
        /// Gets or sets the key of a registered dynamic description (see <c>AddDescriptionRetrieval</c>).
        /// </summary>
        public string DynamicDescription { get; set; }

        /// <summary>
        /// Gets the node title from the resource class; the key when the resource has none.
        /// Setting it sets the node key (the name of its resources).
        /// </summary>
        public string Title
        {
            get { return ReadResource(Key + TitleSuffix) ?? ReadResource(Key) ?? Key; }
            set { Key = value; }
        }

        /// <summary>
        /// Gets the node description from the resource class; empty when the resource has none.
        /// </summary>
        public string Description
        {
            get { return ReadResource(Key + DescriptionSuffix) ?? string.Empty; }
        }

        private string ReadResource(string name)
        {
            if (ResourceType == null)
            {
                return null;
            }

            var property = ResourceType.GetProperty(name, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static);
            if (property == null || property.PropertyType != typeof(string))
            {
                return null;
            }

            var value = (string)property.GetValue(null, null);
            return string.IsNullOrEmpty(value) ? null : value;
        }
    }

    /// <summary>
    /// Marks an action that has no site map node (helpers, partials, posts).
    /// </summary>
    [AttributeUsage(AttributeTargets.Method | AttributeTargets.Class, AllowMultiple = false, Inherited = true)]
    public class ElmerioNonSiteMapNodeAttribute : Attribute
    {
    }
}
