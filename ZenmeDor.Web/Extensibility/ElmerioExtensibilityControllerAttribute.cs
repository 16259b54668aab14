namespace ZenmeDor.Web
{
    using System;

    /// <summary>
    /// Marks a factory of studio plug-in controllers.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = false)]
    public class ElmerioExtensibilityControllerAttribute : ElmerioPlugInFactoryAttributeBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ElmerioExtensibilityControllerAttribute"/> class.
        /// </summary>
        public ElmerioExtensibilityControllerAttribute(string plugInName)
            : base(plugInName)
        {
        }
    }
}
