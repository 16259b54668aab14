namespace Elmerio.Connect.Web
{
    using System;

    /// <summary>
    /// Marks a controller as a plug-in editor of a module of the studio.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
    public sealed class ElmerioPluginControllerAttribute : Attribute
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ElmerioPluginControllerAttribute"/> class.
        /// </summary>
        /// <param name="moduleName">The module the controller belongs to.</param>
        public ElmerioPluginControllerAttribute(string moduleName)
        {
            ModuleName = moduleName;
        }

        /// <summary>
        /// Gets the module the controller belongs to.
        /// </summary>
        public string ModuleName { get; private set; }
    }
}
