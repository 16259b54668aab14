namespace ZenmeDor
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Xml.Linq;

    /// <summary>
    /// This class acts as a dictionary of plug-ins. It stores all the factories that are read from the
    /// provided xml extensibility configuration file and their names that were found when
    /// traversing the extensibility directory.
    /// </summary>
    /// <typeparam name="TFactory">This specifies the type of the plug-in factories to be found.</typeparam>
    /// <typeparam name="TPlugIn">This specifies the type of the plug-ins to be instantiated by the factories.</typeparam>
    /// <typeparam name="TFactoryInfo">This specifies the type of the factory information used by the factories.</typeparam>
    public class ExtensibilityPlugInDictionary<TFactory, TPlugIn, TFactoryInfo> : Dictionary<string, TFactory>
        where TFactory : IPlugInFactory<TPlugIn, TFactoryInfo>
    {
        #region Constants

        /// <summary>
        /// This constant stores the mask of the extensibility config files.
        /// </summary>
        private const string ExtensibilityPlugInConfigFileMask = @"*.extensibility.xml";

        /// <summary>
        /// This constant stores the part of the message that is produced when an attribute is missing from
        /// the extensibility configuration file.
        /// </summary>
        private const string MissingAttributeTemplate = @"Missing {0} attribute in {1}";

        /// <summary>
        /// This constant stores the name used in the extensibility config file to specify the name of the 
        /// extensibility plug-in to be used.
        /// </summary>
        private const string PlugInName = "name";

        /// <summary>
        /// This constant stores the XName of the plugin element as defined in the extensibility configurations.
        /// </summary>
        private static readonly XName PlugInElement = (XName)@"plugin";

        /// <summary>
        /// This constant stores the name used in the extensibility config file to specify the type name of the 
        /// extensibility plug-in to be used.
        /// </summary>
        private const string TypeAttribute = "type";

        /// <summary>
        /// This constant stores the message that is produced when the root element is missing from the 
        /// extensibility config file.
        /// </summary>
        private const string MissingRootElement = @"Missing root element from {0}";

        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// This constructor initializes a new instance.
        /// </summary>
        /// <param name="plugInExtensibilityDirectory">This specifies the directory that contains
        /// the extensibility plugin configuration files.</param>
        public ExtensibilityPlugInDictionary(DirectoryInfo plugInExtensibilityDirectory)
        {
            // A null directory is rejected, but a directory that does not exist is accepted and
            // simply yields an empty dictionary.
            if (plugInExtensibilityDirectory == null)
            {
                throw new ArgumentNullException("plugInExtensibilityDirectory");
            }

            this.Initialize(plugInExtensibilityDirectory);
        }

        #endregion

        #region Methods

        /// <summary>
        /// This method initializes the plugin dictionary by traversing the provided extensibility directory.
        /// </summary>
        /// <param name="plugInExtensibilityDirectory">This specifies the extensibility directory.</param>
        private void Initialize(DirectoryInfo plugInExtensibilityDirectory)
        {
            // A missing directory is not an error: no files are read and the dictionary stays
            // empty.
            if (plugInExtensibilityDirectory.Exists)
            {
                // Only files ending in ".extensibility.xml" are read, and their order is the order
                // the file system returns them in.
                FileInfo[] files = plugInExtensibilityDirectory.GetFiles(ExtensibilityPlugInConfigFileMask);
                foreach (FileInfo file in files)
                {
                    // Malformed XML raises the XmlException from XDocument.Load as it is; it is
                    // not wrapped in a configuration exception.
                    XDocument xdoc = XDocument.Load(file.FullName);
                    XElement root = xdoc.Root;
                    if (root == null)
                    {
                        throw new ExtensibilityPlugInConfigurationException(string.Format(MissingRootElement, file));
                    }

                    // Only direct children named "plugin" under the root count. Deeper or
                    // differently named elements are ignored, and so is the root element's own
                    // name.
                    var subElements = from element in root.Elements(PlugInElement) 
                                      select element;

                    // A file with no plugin elements adds nothing and raises no error.
                    if (subElements.Any())
                    {
                        foreach (XElement pluginElement in subElements)
                        {
                            // Each plugin element must carry both "name" and "type"; the first
                            // missing one stops the whole load with a configuration exception
                            // naming the file.
                            XAttribute plugInAttribute = pluginElement.Attribute(PlugInName);
                            if (plugInAttribute == null)
                            {
                                throw new ExtensibilityPlugInConfigurationException(
                                    string.Format(MissingAttributeTemplate, PlugInName, file));
                            }

                            // The name becomes the dictionary key and is compared with
                            // Dictionary's default string comparer, so it is case-sensitive.
                            string name = plugInAttribute.Value;

                            XAttribute typeAttribute = pluginElement.Attribute(TypeAttribute);
                            if (typeAttribute == null)
                            {
                                throw new ExtensibilityPlugInConfigurationException(
                                    string.Format(MissingAttributeTemplate, TypeAttribute, file));
                            }

                            string typeName = typeAttribute.Value;
                            Type type;
                            try
                            {
                                // Type.GetType returns null for an unknown type, but can throw
                                // FileLoadException when the assembly is found and cannot be
                                // loaded. Both cases surface as the same cannot-find exception.
                                type = Type.GetType(typeName);
                            }
                            catch (FileLoadException)
                            {
                                throw CreatePluginException(file, typeName, name);
                            }

                            if (type == null)
                            {
                                throw CreatePluginException(file, typeName, name);
                            }

                            // The type needs a public parameterless constructor, and a type that
                            // is not a TFactory throws InvalidCastException here rather than a
                            // plug-in exception.
                            var plugIn = (TFactory) Activator.CreateInstance(type);

                            // Add throws ArgumentException on a duplicate name, including a name
                            // repeated across different files, so plug-in names must be unique
                            // across the whole directory.
                            this.Add(name, plugIn);
                        }
                    }
                }
            }
        }
 
        /// <summary>
        /// This method creates an exception to throw when a plugin could not be instantiated.
        /// </summary>
        /// <param name="extensibilityFile">This specifies the extensibility file where the plug-in is 
        /// supposed to be instantiated.</param>
        /// <param name="typeName">This specifies the type name that is supposed to create the plug-in.</param>
        /// <param name="factoryName">This specifies the factory name that is supposed to create the plum-in</param>
        /// <returns>This method returns the <see cref="T:ExtensibilityPlugInException"/> that can be thrown when 
        /// the plug-in is not available.</returns>
        private static ExtensibilityPlugInCannotFindPlugInException CreatePluginException(
            FileInfo extensibilityFile, string typeName, string factoryName)
        {
            return new ExtensibilityPlugInCannotFindPlugInException(factoryName, typeName, extensibilityFile);
        }
        #endregion

    }
}
