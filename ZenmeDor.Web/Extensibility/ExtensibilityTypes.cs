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

    /// <summary>
    /// Information handed to a studio plug-in controller factory.
    /// </summary>
    public interface IElmerioStudioExtensibilityPlugInInformation
    {
    }

    /// <summary>
    /// Information handed to a studio plug-in information factory.
    /// </summary>
    public interface IElmerioStudioExtensibilityInformationPlugInInformation
    {
    }

    /// <summary>
    /// The information handed to studio plug-in controller factories.
    /// </summary>
    public class ElmerioStudioExtensibilityPlugInInformation : IElmerioStudioExtensibilityPlugInInformation
    {
    }

    /// <summary>
    /// The information handed to studio plug-in information factories.
    /// </summary>
    public class ElmerioStudioExtensibilityInformationPlugInInformation : IElmerioStudioExtensibilityInformationPlugInInformation
    {
    }

    /// <summary>
    /// Creates a studio plug-in controller.
    /// </summary>
    public interface IElmerioStudioExtensibilityPlugInFactory : IPlugInFactory<ElmerioController, IElmerioStudioExtensibilityPlugInInformation>
    {
    }

    /// <summary>
    /// The base of plug-in controllers listed on the plug-in page.
    /// </summary>
    public abstract class PlugInControllerBase : ElmerioController
    {
    }

    /// <summary>
    /// The base of plug-in controllers that edit a connector type.
    /// </summary>
    public abstract class ExtensibleConnectorController : ElmerioController
    {
    }

    /// <summary>
    /// The base of plug-in controllers that edit an agent type.
    /// </summary>
    public abstract class ExtensibleAgentController : ElmerioController
    {
    }

    /// <summary>
    /// The base of plug-in controllers that edit a transformation type.
    /// </summary>
    public abstract class ExtensibleTransformationController : ElmerioController
    {
    }

    /// <summary>
    /// The base of general plug-in controllers.
    /// </summary>
    public abstract class ExtensiblePlugInController : ElmerioController
    {
    }
}
