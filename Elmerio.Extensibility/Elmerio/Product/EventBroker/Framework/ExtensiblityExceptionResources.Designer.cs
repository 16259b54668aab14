namespace Elmerio.Product.EventBroker.Framework
{
	using System;
	using System.CodeDom.Compiler;
	using System.ComponentModel;
	using System.Diagnostics;
	using System.Globalization;
	using System.Resources;

	/// <summary>
	/// A strongly-typed resource class, for looking up localized strings.
	/// </summary>
	[GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
	[DebuggerNonUserCode]
	internal class ExtensiblityExceptionResources
	{
		private static ResourceManager resourceMan;

		private static CultureInfo resourceCulture;

		internal ExtensiblityExceptionResources()
		{
		}

		/// <summary>
		/// Returns the cached ResourceManager instance used by this class.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		internal static ResourceManager ResourceManager
		{
			get
			{
				if (ReferenceEquals(resourceMan, null))
				{
					ResourceManager temp = new ResourceManager("Elmerio.Product.EventBroker.Framework.ExtensiblityExceptionResources", typeof(ExtensiblityExceptionResources).Assembly);
					resourceMan = temp;
				}
				return resourceMan;
			}
		}

		/// <summary>
		/// Overrides the current thread's CurrentUICulture property for all
		/// resource lookups using this strongly typed resource class.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		internal static CultureInfo Culture
		{
			get
			{
				return resourceCulture;
			}
			set
			{
				resourceCulture = value;
			}
		}

		internal static string AgentMissingTemplate
		{
			get
			{
				return ResourceManager.GetString("AgentMissingTemplate", resourceCulture);
			}
		}

		internal static string MissingAttributeTemplate
		{
			get
			{
				return ResourceManager.GetString("MissingAttributeTemplate", resourceCulture);
			}
		}

		internal static string PlugInErrorMessageTemplate
		{
			get
			{
				return ResourceManager.GetString("PlugInErrorMessageTemplate", resourceCulture);
			}
		}

		internal static string PlugInErrorModule
		{
			get
			{
				return ResourceManager.GetString("PlugInErrorModule", resourceCulture);
			}
		}

		internal static string PlugInErrorSource
		{
			get
			{
				return ResourceManager.GetString("PlugInErrorSource", resourceCulture);
			}
		}

		internal static string TypeLoadException
		{
			get
			{
				return ResourceManager.GetString("TypeLoadException", resourceCulture);
			}
		}
	}
}
