namespace ZenmeDor
{
    using System;

    /// <summary>
    /// Marks an engine plug-in factory the Identity Broker service loads, with the plug-in's name.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
    public sealed class ElmerioServicePlugInAttribute : Attribute
    {
        /// <summary>Initializes a new instance of the <see cref="ElmerioServicePlugInAttribute"/> class.</summary>
        public ElmerioServicePlugInAttribute(string name)
        {
            if (name == null) throw new ArgumentNullException("name");
            Name = name;
        }

        /// <summary>Gets the plug-in name.</summary>
        public string Name { get; private set; }
    }
}
