namespace Elmerio.Connect.Web
{
    using System;
    using ZenmeDor;

    /// <summary>
    /// Defines the plus extensibility controller attribute.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class PlusExtensibilityControllerAttribute : ElmerioPlugInFactoryAttributeBase
    {
        /// <summary>
        /// Constructs the factory attribute.
        /// </summary>
        /// <param name="plugInName">Contains the plug in name.</param>
        public PlusExtensibilityControllerAttribute(string plugInName) : base(plugInName)
        {
        }
    }
}
