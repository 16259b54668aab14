namespace Elmerio.Product.EventBroker
{
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using System.IO;
	using System.Xml.Linq;
	using System.Reflection;

	using ZenmeDor;
	using Elmerio.Product.EventBroker.Framework;

	/// <summary>
	/// Defines a <see cref="IDictionary{TKey, TValue}"/> used to store plug-in factories.
	/// </summary>
	/// <typeparam name="TFactory">The factory type.</typeparam>
	/// <typeparam name="TPlugIn">The plugin type</typeparam>
	/// <typeparam name="TFactoryInfo">The type of the factory information.</typeparam>
	/// <typeparam name="TAttributeMarker">The type of the attribute marker used to determine <see cref="Type"/>s
	/// for plug-ins.</typeparam>
	public class ExtensibilityPlugInDictionary<TFactory, TPlugIn, TFactoryInfo, TAttributeMarker> : Dictionary<String, TFactory>
		where TFactory : IPlugInFactory<TPlugIn, TFactoryInfo>
		where TAttributeMarker : ElmerioPlugInFactoryAttributeBase
	{
		#region Fields

		/// <summary>
		/// Mask for plug-in configuration files.
		/// </summary>
		public const String ExtensibilityPlugInConfigFileMask = "*.extensibility.xml";

		/// <summary>
		/// Mask for executable files.
		/// </summary>
		private const String ExecutableFileMask = "*.exe";

		/// <summary>
		/// Mask for the assembly file extension.
		/// </summary>
		private const String AssemblyFileExtension = ".dll";

		/// <summary>
		/// Mask for assembly files.
		/// </summary>
		private const String AssemblyFileMask = "*.dll";

		/// <summary>
		/// The name for a missing attribute.
		/// </summary>
		private const String MissingAttributeTemplate = "Missing {0} attribute in {1}";

		/// <summary>
		/// Error template for a missing root element.
		/// </summary>
		private const String MissingRootElement = @"Missing root element from {0}";

		/// <summary>
		/// The plugin name.
		/// </summary>
		private const String PlugInName = "name";

		/// <summary>
		/// Represents the plug-in <see cref="XName"/>.
		/// </summary>
		private static readonly XName PlugInElement = "plugin";

		/// <summary>
		/// Buffer is 2KB.
		/// </summary>
		private const int BufferSize = 2048;

		/// <summary>
		/// The plug-in type
		/// </summary>
		private const String TypeAttribute = "type";

		#endregion

		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="ExtensibilityPlugInDictionary"/> class.
		/// </summary>
		/// <param name="plugInExtensibilityDirectory">A <see cref="DirectoryInfo"/> containing
		/// plug-in extensibility files.</param>
		public ExtensibilityPlugInDictionary(DirectoryInfo plugInExtensibilityDirectory)
		{
			// The directory object is required, but the directory itself may be absent. In that
			// case only the attribute scan adds factories.
			if (plugInExtensibilityDirectory == null)
			{
				throw new ArgumentNullException("plugInExtensibilityDirectory");
			}

			// Factories named in XML are added first. A type marked with an attribute under the
			// same name then makes Add throw an ArgumentException, which no catch in the scan
			// handles.
			InitializeConfigurationFile(plugInExtensibilityDirectory);
			InitializeAssemblyAttributeDefinition();
		}

		public IEnumerable<ExtensibilityPlugInDictionaryError> PlugInErrors { get; private set; }

		#endregion

		#region Methods

		/// <summary>
		/// Initializes the assembly attribute definition.
		/// </summary>
		private void InitializeAssemblyAttributeDefinition()
		{
			// The scan covers the application base and not the plug-in directory, and it looks at
			// both .dll and .exe files.
			DirectoryInfo engineDirectory = new DirectoryInfo(AppDomain.CurrentDomain.SetupInformation.ApplicationBase);
			FileInfo[] assemblyFileInfos = engineDirectory.GetFiles(AssemblyFileMask);
			FileInfo[] executableFileInfos = engineDirectory.GetFiles(ExecutableFileMask);

			List<ExtensibilityPlugInDictionaryError> dictionaryErrors = new List<ExtensibilityPlugInDictionaryError>();

			foreach (FileInfo fileInfo in assemblyFileInfos.Concat(executableFileInfos))
			{
				// Unreadable or non-.NET files, and types that fail to load, are recorded in
				// PlugInErrors and skipped, so one bad file does not stop the scan. Other
				// exception types, such as a duplicate key, still propagate.
				try
				{
					Assembly assembly = Assembly.LoadFrom(fileInfo.FullName);

					IEnumerable<Type> embeddedTypes = GetEmbeddedTypes(assembly);
					// Union drops types that appear both in the assembly and among its embedded
					// assemblies, so each one is added only once.
					foreach (Type assemblyType in assembly.GetTypes().Union(embeddedTypes))
					{
						try
						{
							AddPlugIn(assemblyType);
						}
						catch (TypeLoadException typeLoadException)
						{
							WriteExceptionToDebug(typeLoadException, dictionaryErrors);
						}
					}
				}
				catch (ReflectionTypeLoadException reflectionTypeLoadException)
				{
					WriteExceptionToDebug(reflectionTypeLoadException, dictionaryErrors);
				}
				catch (FileLoadException fileLoadException)
				{
					WriteExceptionToDebug(fileLoadException, dictionaryErrors);
				}
				catch (BadImageFormatException badImageFormatException)
				{
					WriteExceptionToDebug(badImageFormatException, dictionaryErrors);
				}
				catch (ExtensibilityPlugInException extensibilityPlugInException)
				{
					WriteExceptionToDebug(extensibilityPlugInException, dictionaryErrors);
				}
			}

			// PlugInErrors is set only after the scan finishes. An exception that escapes leaves
			// it null.
			PlugInErrors = dictionaryErrors;
		}

		/// <summary>
		/// Gets the embedded types.
		/// </summary>
		/// <param name="assembly">The assembly.</param>
		/// <returns></returns>
		private static IEnumerable<Type> GetEmbeddedTypes(Assembly assembly)
		{
			List<Type> assemblyTypes = new List<Type>();

			// Only resources whose names end in ".dll" are treated as embedded assemblies.
			IEnumerable<String> embeddedAssemblyResourceNames = assembly.GetManifestResourceNames()
					.Where(name => name.EndsWith(AssemblyFileExtension));
			if (embeddedAssemblyResourceNames.Any())
			{
				foreach (String embeddedAssemblyResourceName in embeddedAssemblyResourceNames)
				{
					using (Stream embeddedAssemblyResourceStream = assembly.GetManifestResourceStream(embeddedAssemblyResourceName))
					{
						// Sanity check.
						if (embeddedAssemblyResourceStream != null)
						{
							Byte[] embeddedAssemblyBuffer;

							using (MemoryStream memoryStream = new MemoryStream())
							{
								Byte[] dataBuffer = new Byte[BufferSize];

								Int32 resourceBytesRead;
								// The loop stops on the first read shorter than the buffer. A
								// stream that returns a short read before its end would leave the
								// copy truncated.
								do
								{
									resourceBytesRead = embeddedAssemblyResourceStream.Read(dataBuffer, 0, BufferSize);
									memoryStream.Write(dataBuffer, 0, resourceBytesRead);
								} while (resourceBytesRead == BufferSize);

								// ToArray still works after Close on a MemoryStream, so taking the
								// bytes after closing is valid.
								memoryStream.Close();
								embeddedAssemblyBuffer = memoryStream.ToArray();
							}

							// A corrupt or unloadable embedded assembly is silently skipped and
							// never recorded in PlugInErrors.
							try
							{
								Assembly embeddedAssembly = Assembly.Load(embeddedAssemblyBuffer);
								assemblyTypes.AddRange(embeddedAssembly.GetTypes());
							}
							catch (Exception)
							{
							}
						}
					}
				}
			}

			return assemblyTypes;
		}

		/// <summary>
		/// Adds the plug-in.
		/// </summary>
		/// <param name="assemblyType">Type of the assembly.</param>
		private void AddPlugIn(Type assemblyType)
		{
			IEnumerable<TAttributeMarker> factoryAttributes = assemblyType.GetCustomAttributes(typeof(TAttributeMarker), false).Cast<TAttributeMarker>();
			if (factoryAttributes.Any())
			{
				// Only the first matching attribute is used. The attribute does not allow multiple
				// uses by default, so there is normally just one.
				TAttributeMarker factoryAttribute = factoryAttributes.First();

				TFactory factory;

				ConstructorInfo[] constructorInformation = assemblyType.GetConstructors();
				IEnumerable<ConstructorInfo> matchingConstructors = constructorInformation.Where(item =>
				{
					ParameterInfo[] parameters = item.GetParameters();
					return (parameters.Length == 1) && (parameters.First().ParameterType.Equals(typeof(String)));
				});
				// A public constructor that takes a single String receives the attribute's plug-in
				// name. Otherwise the parameterless constructor is used, and it must exist.
				if (matchingConstructors.Any())
				{
					factory = (TFactory)Activator.CreateInstance(assemblyType, factoryAttribute.PlugInName);
				}
				else
				{
					factory = (TFactory)Activator.CreateInstance(assemblyType);
				}
				Add(factoryAttribute.PlugInName, factory);
			}
		}

		/// <summary>
		/// Initializes the configuration file.
		/// </summary>
		/// <param name="plugInExtensibilityDirectory">The plug in extensibility directory.</param>
		private void InitializeConfigurationFile(DirectoryInfo plugInExtensibilityDirectory)
		{
			// A missing directory is not an error. Any other problem in a file, such as a bad
			// root, a missing attribute or an unknown type, throws and stops the whole
			// constructor.
			if (plugInExtensibilityDirectory.Exists)
			{
				FileInfo[] plugInExtensibilityFileInfos = plugInExtensibilityDirectory.GetFiles(ExtensibilityPlugInConfigFileMask);

				foreach (FileInfo plugInExtensibilityFileInfo in plugInExtensibilityFileInfos)
				{
					XDocument rootDocument = XDocument.Load(plugInExtensibilityFileInfo.FullName);
					XElement rootElement = rootDocument.Root;

					// Ensure we have the needed plug-in section.
					if (rootElement == null)
					{
						throw new ExtensibilityPlugInConfigurationException(String.Format(MissingRootElement, plugInExtensibilityFileInfo));
					}

					// Only direct "plugin" children of the root are read, whatever the root
					// element is called.
					IEnumerable<XElement> pluginSet = from element in rootElement.Elements(PlugInElement)
													  select element;

					if (pluginSet.Any())
					{
						foreach (XElement pluginElement in pluginSet)
						{
							XAttribute nameAttribute = pluginElement.Attribute(PlugInName);
							if (nameAttribute == null)
							{
								throw new ExtensibilityPlugInConfigurationException(String.Format(MissingAttributeTemplate, PlugInName,
									plugInExtensibilityFileInfo));
							}
							String name = nameAttribute.Value;

							XAttribute typeAttributeValue = pluginElement.Attribute(TypeAttribute);
							if (typeAttributeValue == null)
							{
								throw new ExtensibilityPlugInConfigurationException(String.Format(MissingAttributeTemplate, TypeAttribute,
									plugInExtensibilityFileInfo));
							}
							String typeName = typeAttributeValue.Value;

							Type type;
							try
							{
								// Type.GetType without an assembly-qualified name only finds types
								// in the calling assembly or mscorlib.
								type = Type.GetType(typeName);
							}
							catch (FileLoadException)
							{
								throw CreatePluginException(plugInExtensibilityFileInfo, typeName, name);
							}

							// Sanity check.
							if (type == null)
							{
								throw CreatePluginException(plugInExtensibilityFileInfo, typeName, name);
							}

							// Types named in XML always use their parameterless constructor,
							// unlike attribute-marked types.
							TFactory factory = (TFactory)Activator.CreateInstance(type);

							Add(name, factory);
						}
					}
				}
			}
		}

		/// <summary>
		/// Creates the plugin exception.
		/// </summary>
		/// <param name="extensibilityFile">An <see cref="FileInfo"/> representing the full path to the extensibility file.</param>
		/// <param name="typeName">Name of the type.</param>
		/// <param name="factoryName">Name of the factory.</param>
		/// <returns>An <see cref="ExtensibilityPlugInCannotFindPlugInException"/>.</returns>
		private static ExtensibilityPlugInCannotFindPlugInException CreatePluginException(FileInfo extensibilityFile,
			String typeName, String factoryName)
		{
			return new ExtensibilityPlugInCannotFindPlugInException(factoryName, typeName, extensibilityFile);
		}

		private static void WriteExceptionToDebug(Exception exception, ICollection<ExtensibilityPlugInDictionaryError> typeloadExceptionList)
		{
			typeloadExceptionList.Add(new ExtensibilityPlugInDictionaryError(exception));
		}

		#endregion
	}
}
