namespace ZenmeDor.IO
{
	using System.CodeDom.Compiler;
	using System.ComponentModel;
	using System.Diagnostics;
	using System.Globalization;
	using System.Resources;

	[GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
	[DebuggerNonUserCode]
	internal class LDIFResources
	{
		private static ResourceManager resourceMan;
		private static CultureInfo resourceCulture;

		internal LDIFResources()
		{
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		internal static ResourceManager ResourceManager
		{
			get
			{
				if (resourceMan == null)
				{
					resourceMan = new ResourceManager("ZenmeDor.IO.LDIFResources", typeof(LDIFResources).Assembly);
				}

				return resourceMan;
			}
		}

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

		internal static string CannotRetrievePairsFromEmptyStringMessage
		{
			get
			{
				return ResourceManager.GetString("CannotRetrievePairsFromEmptyStringMessage", resourceCulture);
			}
		}

		internal static string ChildDNLongerThanParentExceptionMessage
		{
			get
			{
				return ResourceManager.GetString("ChildDNLongerThanParentExceptionMessage", resourceCulture);
			}
		}

		internal static string InvalidAttributeNameMessageTemplate
		{
			get
			{
				return ResourceManager.GetString("InvalidAttributeNameMessageTemplate", resourceCulture);
			}
		}

		internal static string InvalidComponentCountErrorMessage
		{
			get
			{
				return ResourceManager.GetString("InvalidComponentCountErrorMessage", resourceCulture);
			}
		}

		internal static string InvalidDNComponentFormatMessageTemplate
		{
			get
			{
				return ResourceManager.GetString("InvalidDNComponentFormatMessageTemplate", resourceCulture);
			}
		}

		internal static string InvalidParentOfRootMessage
		{
			get
			{
				return ResourceManager.GetString("InvalidParentOfRootMessage", resourceCulture);
			}
		}

		internal static string MustNotBeZeroLengthMessage
		{
			get
			{
				return ResourceManager.GetString("MustNotBeZeroLengthMessage", resourceCulture);
			}
		}
	}
}
