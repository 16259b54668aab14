namespace ZenmeDor
{
	using System;

	/// <summary>
	/// Defines an abstract base attribute, whose aggregated types will be loaded as "plug-ins".
	/// </summary>
	[AttributeUsage(AttributeTargets.Class, Inherited = false)]
	public abstract class ElmerioPlugInFactoryAttributeBase : Attribute
	{
		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="ElmerioPlugInFactoryAttributeBase"/> class.
		/// </summary>
		/// <param name="plugInName">Name of the plug in.</param>
		protected ElmerioPlugInFactoryAttributeBase(String plugInName)
		{
			// An empty name is allowed. Only null is rejected.
			if (plugInName == null)
			{
				throw new ArgumentNullException("plugInName");
			}

			PlugInName = plugInName;
		}

		#endregion

		#region Properties

		public string PlugInName { get; private set; }

		#endregion
	}
}
