namespace Elmerio.Product.IdentityBroker
{
    using System;

    /// <summary>
    /// The version of a plug-in: the version of the assembly that holds its factory.
    /// </summary>
    public class CurrentVersion : IPlugInVersion
    {
        private readonly object _PlugInFactory;

        /// <summary>Initializes a new instance of the <see cref="CurrentVersion"/> class.</summary>
        public CurrentVersion(object plugInFactory)
        {
            if (plugInFactory == null) throw new ArgumentNullException("plugInFactory");
            _PlugInFactory = plugInFactory;
        }

        /// <inheritdoc />
        public Version Version
        {
            get { return _PlugInFactory.GetType().Assembly.GetName().Version; }
        }
    }
}
