namespace ZenmeDor
{
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// This class allows plug-ins to be given a hierarchy of generators and takes the first non default
    /// plug-in that was created from the hierarchy. 
    /// </summary>
    /// <typeparam name="TFactory">This specifies the type of factory in the hierarchy.</typeparam>
    /// <typeparam name="TPlugIn">This specifies the type of plug-in created.</typeparam>
    /// <typeparam name="TFactoryInfo">This specifies the type of the factory information to use 
    /// when creating the plug-in.</typeparam>
    public class PlugInGeneratorComposite<TFactory, TPlugIn, TFactoryInfo> : 
        List<TFactory>, IPlugInFactoryComposite<TFactory, TPlugIn, TFactoryInfo> 
        where TFactory : IPlugInFactory<TPlugIn, TFactoryInfo>
    {
        #region Implemented Interfaces

        #region IPlugInFactory<TPlugIn,TFactoryInfo>

        /// <summary>
        /// This method takes the <paramref name="factoryInformation"/> and loops through
        /// the hierachical tree of factories and creates the plug-ins for them.
        /// </summary>
        /// <param name="factoryInformation">This specifies the factory information to use
        /// when creating the plug-ins.</param>
        /// <returns>This method returns the first non-default plug-in generated.</returns>
        public TPlugIn CreateComponent(TFactoryInfo factoryInformation)
        {
            // The query is lazy, and FirstOrDefault stops at the first non-null result, so
            // factories after a success are never called. For example, with three factories where
            // the second succeeds, the third never runs.
            var plugIns = from factory in this
                          let plugIn = factory.CreateComponent(factoryInformation)
                          where !ReferenceEquals(plugIn, null)
                          select plugIn;

            // If every factory returns null, or the list is empty, the result is default(TPlugIn).
            return plugIns.FirstOrDefault();
        }

        #endregion

        #endregion
    }
}
