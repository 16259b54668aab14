namespace ZenmeDor.Web
{
    using System;
    using System.Collections.Generic;
    using System.Collections.Specialized;
    using System.Linq;
    using System.Reflection;
    using System.Web;
    using System.Web.Mvc;
    using System.Web.Routing;

    /// <summary>
    /// Computes a title or description at run time from the node, its attribute, the request, the
    /// route values, the view data, the posted form and the query string.
    /// </summary>
    public delegate string SiteMapTextRetrieval(SiteMapNode node, ElmerioSiteNodeAttribute attribute, HttpContextBase context, RouteValueDictionary values, IDictionary<string, object> data, NameValueCollection postedData, NameValueCollection stringData);

    /// <summary>
    /// The registry of dynamic site map titles and descriptions, shared by all providers.
    /// </summary>
    public static class ElmerioSiteMapProvider
    {
        private static readonly Dictionary<string, SiteMapTextRetrieval> TitleRetrievals = new Dictionary<string, SiteMapTextRetrieval>();

        private static readonly Dictionary<string, SiteMapTextRetrieval> DescriptionRetrievals = new Dictionary<string, SiteMapTextRetrieval>();

        private static readonly object Lock = new object();

        /// <summary>
        /// Registers (or replaces) a dynamic title under a key.
        /// </summary>
        public static void AddTitleRetrieval(string key, SiteMapTextRetrieval retrieval)
        {
            if (key == null)
            {
                throw new ArgumentNullException("key");
            }

            lock (Lock)
            {
                TitleRetrievals[key] = retrieval;
            }
        }

        /// <summary>
        /// Registers (or replaces) a dynamic description under a key.
        /// </summary>
        public static void AddDescriptionRetrieval(string key, SiteMapTextRetrieval retrieval)
        {
            if (key == null)
            {
                throw new ArgumentNullException("key");
            }

            lock (Lock)
            {
                DescriptionRetrievals[key] = retrieval;
            }
        }

        /// <summary>
        /// Gets the dynamic title registered under a key, or null.
        /// </summary>
        public static SiteMapTextRetrieval GetTitleRetrieval(string key)
        {
            SiteMapTextRetrieval retrieval;
            lock (Lock)
            {
                return key != null && TitleRetrievals.TryGetValue(key, out retrieval) ? retrieval : null;
            }
        }

        /// <summary>
        /// Gets the dynamic description registered under a key, or null.
        /// </summary>
        public static SiteMapTextRetrieval GetDescriptionRetrieval(string key)
        {
            SiteMapTextRetrieval retrieval;
            lock (Lock)
            {
                return key != null && DescriptionRetrievals.TryGetValue(key, out retrieval) ? retrieval : null;
            }
        }
    }

    /// <summary>
    /// A site map built from the <typeparamref name="TAttribute"/> attributes on the actions of the
    /// controllers of the assemblies given to <see cref="InitializeForAssembly"/>: each node's parent
    /// is the node of its attribute's parent key, a node without a parent hangs under the root.
    /// </summary>
    public class ElmerioSiteMapProvider<TNode, TAttribute> : StaticSiteMapProvider
        where TNode : ElmerioSiteMapNode
        where TAttribute : ElmerioSiteNodeAttribute
    {
        /// <summary>
        /// The key of the root node.
        /// </summary>
        public const string RootKey = "Root";

        private readonly ElmerioSiteMapDynamicTree<TNode, TAttribute> _Tree;

        private readonly List<Assembly> _Assemblies = new List<Assembly>();

        private readonly Dictionary<string, TNode> _Nodes = new Dictionary<string, TNode>(StringComparer.Ordinal);

        private readonly object _Lock = new object();

        private SiteMapNode _Root;

        /// <summary>
        /// Initializes a new instance of the <see cref="ElmerioSiteMapProvider{TNode,TAttribute}"/> class.
        /// </summary>
        public ElmerioSiteMapProvider(ElmerioSiteMapDynamicTree<TNode, TAttribute> tree)
        {
            if (tree == null)
            {
                throw new ArgumentNullException("tree");
            }

            _Tree = tree;
        }

        /// <summary>
        /// Registers a dynamic title (see <see cref="ElmerioSiteMapProvider.AddTitleRetrieval"/>).
        /// </summary>
        public static void AddTitleRetrieval(string key, SiteMapTextRetrieval retrieval)
        {
            ElmerioSiteMapProvider.AddTitleRetrieval(key, retrieval);
        }

        /// <summary>
        /// Registers a dynamic description (see <see cref="ElmerioSiteMapProvider.AddDescriptionRetrieval"/>).
        /// </summary>
        public static void AddDescriptionRetrieval(string key, SiteMapTextRetrieval retrieval)
        {
            ElmerioSiteMapProvider.AddDescriptionRetrieval(key, retrieval);
        }

        /// <summary>
        /// Adds the nodes of an assembly's controllers; the site map is built again on next use.
        /// </summary>
        public void InitializeForAssembly(Assembly assembly)
        {
            if (assembly == null)
            {
                throw new ArgumentNullException("assembly");
            }

            lock (_Lock)
            {
                if (!_Assemblies.Contains(assembly))
                {
                    _Assemblies.Add(assembly);
                    Reset();
                }
            }
        }

        /// <summary>
        /// Gets the node of a key, or null.
        /// </summary>
        public TNode FindNodeByKey(string key)
        {
            BuildSiteMap();
            TNode node;
            return key != null && _Nodes.TryGetValue(key, out node) ? node : null;
        }

        /// <inheritdoc/>
        public override SiteMapNode BuildSiteMap()
        {
            lock (_Lock)
            {
                if (_Root != null)
                {
                    return _Root;
                }

                _Root = new SiteMapNode(this, RootKey, "~/", RootKey);
                AddNode(_Root);
                var pending = new List<KeyValuePair<TNode, TAttribute>>();
                var urls = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
                foreach (var assembly in _Assemblies)
                {
                    foreach (var pair in ReadNodes(assembly))
                    {
                        // One node per key and per URL (GET and POST overloads share a URL).
                        if (!_Nodes.ContainsKey(pair.Key.Key) && urls.Add(pair.Key.Url))
                        {
                            _Nodes.Add(pair.Key.Key, pair.Key);
                            pending.Add(pair);
                        }
                    }
                }

                foreach (var pair in pending)
                {
                    TNode parent;
                    var parentNode = pair.Value.ParentKey != null && _Nodes.TryGetValue(pair.Value.ParentKey, out parent) && !ReferenceEquals(parent, pair.Key) ? (SiteMapNode)parent : _Root;
                    AddNode(pair.Key, parentNode);
                }

                return _Root;
            }
        }

        /// <inheritdoc/>
        protected override SiteMapNode GetRootNodeCore()
        {
            return BuildSiteMap();
        }

        /// <inheritdoc/>
        protected override void Clear()
        {
            _Nodes.Clear();
            _Root = null;
            base.Clear();
        }

        /// <inheritdoc/>
        public override SiteMapNode CurrentNode
        {
            get
            {
                var context = HttpContext.Current;
                if (context == null)
                {
                    return null;
                }

                var routeData = RouteTable.Routes.GetRouteData(new HttpContextWrapper(context));
                if (routeData == null)
                {
                    return null;
                }

                var controller = (string)routeData.Values["controller"];
                var action = (string)routeData.Values["action"];
                BuildSiteMap();
                return _Nodes.Values.FirstOrDefault(node => string.Equals(node.Controller, controller, StringComparison.OrdinalIgnoreCase)
                                                            && string.Equals(node.Action, action, StringComparison.OrdinalIgnoreCase));
            }
        }

        private void Reset()
        {
            if (_Root != null)
            {
                Clear();
            }
        }

        private IEnumerable<KeyValuePair<TNode, TAttribute>> ReadNodes(Assembly assembly)
        {
            Type[] types;
            try
            {
                types = assembly.GetTypes();
            }
            catch (ReflectionTypeLoadException exception)
            {
                types = exception.Types.Where(type => type != null).ToArray();
            }

            foreach (var type in types.Where(type => typeof(IController).IsAssignableFrom(type) && !type.IsAbstract))
            {
                var controller = new ReflectedControllerDescriptor(type).ControllerName;
                var area = AreaOf(type);
                foreach (var method in type.GetMethods(BindingFlags.Public | BindingFlags.Instance))
                {
                    foreach (TAttribute attribute in method.GetCustomAttributes(typeof(TAttribute), true).Cast<TAttribute>().Where(attribute => attribute.Key != null))
                    {
                        var node = _Tree.CreateNode(this, attribute);
                        node.Title = attribute.Title;
                        node.Description = attribute.Description;
                        node.Controller = controller;
                        node.Action = method.Name;
                        node.Area = attribute.Area ?? area;
                        node.Url = VirtualPathUtility.ToAbsolute("~/" + (string.IsNullOrEmpty(node.Area) ? string.Empty : node.Area + "/") + controller + "/" + method.Name);
                        yield return new KeyValuePair<TNode, TAttribute>(node, attribute);
                    }
                }
            }
        }

        private static string AreaOf(Type controllerType)
        {
            // Controllers of an area live in "<...>.Areas.<Area>.Controllers".
            var parts = (controllerType.Namespace ?? string.Empty).Split('.');
            var index = Array.IndexOf(parts, "Areas");
            return index >= 0 && index + 1 < parts.Length ? parts[index + 1] : null;
        }
    }
}
