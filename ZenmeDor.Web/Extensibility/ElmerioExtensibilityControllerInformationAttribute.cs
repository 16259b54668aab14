namespace ZenmeDor.Web
{
    using System;

    /// <summary>
    /// Marks a factory of studio plug-in controller information (navigation link of a plug-in).
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = false)]
    public class ElmerioExtensibilityControllerInformationAttribute : ElmerioPlugInFactoryAttributeBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ElmerioExtensibilityControllerInformationAttribute"/> class.
        /// </summary>
        public ElmerioExtensibilityControllerInformationAttribute(string plugInName)
            : base(plugInName)
        {
        }
    }
}
