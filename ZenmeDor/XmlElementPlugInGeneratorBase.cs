namespace ZenmeDor
{
    using System.Xml.Linq;

    /// <summary>
    /// This class stores the shared behavior for the generic plug-in generator.
    /// </summary>
    /// <typeparam name="TFactory">This specifies the factory type.</typeparam>
    /// <typeparam name="TPlugIn">This specifies the plug-in type.</typeparam>
    public abstract class XmlElementPlugInGeneratorBase<TFactory, TPlugIn> : PlugInGeneratorBase<string, TFactory, TPlugIn, XElement>
        where TFactory : IPlugInFactory<TPlugIn, XElement>
    {
        #region Constructors and Destructors

        /// <summary>
        /// This method initializes a new instance.
        /// </summary>
        protected XmlElementPlugInGeneratorBase() : base(new XElementAttributeAdapter())
        {
        }
        #endregion
    }
}
