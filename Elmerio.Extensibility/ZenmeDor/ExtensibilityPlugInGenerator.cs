namespace ZenmeDor
{
	using System;
	using System.Collections.Generic;
	using System.IO;
	using System.Xml.XPath;

	using Elmerio.Product.EventBroker;

	/// <summary>
	/// Generates "plug-ins".
	/// </summary>
	/// <typeparam name="TFactory">The type of plug-in factories.</typeparam>
	/// <typeparam name="TPlugIn">The type of plug-ins.</typeparam>
	/// <typeparam name="TFactoryInfo">The type of the information needed to create a plug-in.</typeparam>
	/// <typeparam name="TAttributeMarker">The attribute marker type.</typeparam>
	public class ExtensibilityPlugInGenerator<TFactory, TPlugIn, TFactoryInfo, TAttributeMarker>
		: IExtensibilityPlugInGenerator<String, TFactory, TPlugIn, TFactoryInfo>
		where TFactory : IPlugInFactory<TPlugIn, TFactoryInfo>
		where TAttributeMarker : ElmerioPlugInFactoryAttributeBase
	{
		#region Fields

		/// <summary>
		/// Defines the plug-in name attribute.
		/// </summary>
		public const string PlugInName = "name";

		/// <summary>
		/// Defines the plugin element XPath.
		/// </summary>
		public const string PlugInXPath = "/plugins/plugin";

		/// <summary>
		/// Defines the type attribute.
		/// </summary>
		public const string TypeAttribute = "type";

		/// <summary>
		/// A reference to an <see cref="IDictionary{TKey, TValue}"/> containing factories.
		/// </summary>
		private readonly IDictionary<string, TFactory> _Factories;

		/// <summary>
		/// A reference to an <see cref="IValueAdapter{TTarget, TSource}"/>.
		/// </summary>
		private readonly IValueAdapter<string, TFactoryInfo> _NameValueAdapter;

		/// <summary>
		/// A reference to an <see cref="IDictionary{TKey, TValue}"/> containing factories that
		/// can only be read.
		/// </summary>
		private readonly IDictionary<string, TFactory> _ReadOnlyFactories;

		#endregion

		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="ExtensibilityPlugInGenerator"/> class.
		/// </summary>
		/// <param name="plugInExtensibilityDirectory">A <see cref="DirectoryInfo"/> containing the PlugInExtensibilityDirectory.</param>
		/// <param name="nameValueAdapter">A <see cref="IValueAdapter{TTarget, TSource}"/> for the name value.</param>
		protected ExtensibilityPlugInGenerator(DirectoryInfo plugInExtensibilityDirectory, IValueAdapter<String, TFactoryInfo> nameValueAdapter)
		{
			if (plugInExtensibilityDirectory == null)
			{
				throw new ArgumentNullException("plugInExtensibilityDirectory");
			}
			if (nameValueAdapter == null)
			{
				throw new ArgumentNullException("nameValueAdapter");
			}

			_NameValueAdapter = nameValueAdapter;
			// Building the dictionary scans the disk and loads assemblies, so this constructor is
			// slow and may throw configuration exceptions.
			_Factories = new ExtensibilityPlugInDictionary<TFactory, TPlugIn, TFactoryInfo, TAttributeMarker>(plugInExtensibilityDirectory);
			// Callers get a read-only wrapper over the same dictionary.
			_ReadOnlyFactories = new ReadOnlyDictionaryDecorator<string, TFactory>(_Factories);
		}

		#endregion

		#region Properties

		/// <summary>
		/// Gets an <see cref="IDictionary{TKey, TValue}"/> of plug-in factories.
		/// </summary>
		public IDictionary<String, TFactory> FactoryDictionary
		{
			get
			{
				return _ReadOnlyFactories;
			}
		}

		#endregion

		#region Methods

		#region IPlugInFactory Members

		/// <summary>
		/// Creates a plug-in.
		/// </summary>
		/// <param name="factoryInformation">The information needed to create the item.</param>
		/// <returns>A plug-in.</returns>
		public TPlugIn CreateComponent(TFactoryInfo factoryInformation)
		{
			// Get the factory name.
			string name = _NameValueAdapter.Transform(factoryInformation);

			// An unknown factory name yields default(TPlugIn), null for reference types, and does
			// not throw.
			TPlugIn component = default(TPlugIn);

			// Attempt to get the factory.
			TFactory factory;
			// Name lookup is ordinal and case-sensitive, the default for a string key in
			// Dictionary.
			if (_Factories.TryGetValue(name, out factory))
			{
				component = factory.CreateComponent(factoryInformation);
			}

			return component;
		}

		#endregion

		#endregion
	}
}
