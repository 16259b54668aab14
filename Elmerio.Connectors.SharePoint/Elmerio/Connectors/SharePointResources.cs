namespace Elmerio.Connectors
{
	using System.CodeDom.Compiler;
	using System.ComponentModel;
	using System.Diagnostics;
	using System.Diagnostics.CodeAnalysis;
	using System.Globalization;
	using System.Resources;

	/// <summary>
	/// A strongly-typed resource class, for looking up localized strings, etc.
	/// </summary>
	[GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
	[DebuggerNonUserCode]
	[SuppressMessage("StyleCop.Documentation", "SA1649:FileHeaderFileNameDocumentationMustMatchTypeName", Justification = "Automatically generated.")]
	[SuppressMessage("StyleCop.Documentation", "SA1602:EnumerationItemsMustBeDocumented", Justification = "Automatically generated.")]
	[SuppressMessage("StyleCop.Documentation", "SA1600:ElementsMustBeDocumented", Justification = "Automatically generated.")]
	[SuppressMessage("StyleCop.Documentation", "SA1628:DocumentationTextMustBeginWithACapitalLetter", Justification = "Automatically generated.")]
	[SuppressMessage("StyleCop.Documentation", "SA1623:PropertySummaryDocumentationMustMatchAccessors", Justification = "Automatically generated.")]
	[SuppressMessage("StyleCop.Documentation", "SA1316:TupleElementNamesShouldUseCorrectCasing", Justification = "Automatically generated.")]
	[SuppressMessage("StyleCop.Documentation", "SA1507:CodeMustNotContainMultipleBlankLinesInARow", Justification = "Automatically generated.")]
	[SuppressMessage("StyleCop.Documentation", "SA1649:FileHeaderFileNameDocumentationMustMatchTypeName", Justification = "Automatically generated.")]
	[SuppressMessage("StyleCop.Documentation", "SA1202:ElementsMustBeOrderedByAccess", Justification = "Automatically generated.")]
	[SuppressMessage("StyleCop.Documentation", "SA1201:ElementsMustAppearInTheCorrectOrder", Justification = "Automatically generated.")]
	[SuppressMessage("StyleCop.Readability", "SA1118:ParameterMustNotSpanMultipleLines", Justification = "Automatically generated.")]
	[SuppressMessage("StyleCop.Readability", "SA1116:SplitParametersMustStartOnLineAfterDeclaration", Justification = "Automatically generated.")]
	internal class SharePointResources
	{
		private static ResourceManager resourceMan;

		private static CultureInfo resourceCulture;

		internal SharePointResources()
		{
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		internal static ResourceManager ResourceManager
		{
			get
			{
				if (object.ReferenceEquals(resourceMan, null))
				{
					ResourceManager temp = new ResourceManager("Elmerio.Connectors.SharePointResources", typeof(SharePointResources).Assembly);
					resourceMan = temp;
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

		internal static string MissingConfigurationElementTemplate
		{
			get
			{
				return ResourceManager.GetString("MissingConfigurationElementTemplate", resourceCulture);
			}
		}

		internal static string MissingIdmProfileReferenceFieldMessageTemplate
		{
			get
			{
				return ResourceManager.GetString("MissingIdmProfileReferenceFieldMessageTemplate", resourceCulture);
			}
		}

		internal static string SelfMigrationExceptionMessageTemplate
		{
			get
			{
				return ResourceManager.GetString("SelfMigrationExceptionMessageTemplate", resourceCulture);
			}
		}

		internal static string SingleKeyRequiredMessage
		{
			get
			{
				return ResourceManager.GetString("SingleKeyRequiredMessage", resourceCulture);
			}
		}

		internal static string SingleNamedKeyRequiredTemplate
		{
			get
			{
				return ResourceManager.GetString("SingleNamedKeyRequiredTemplate", resourceCulture);
			}
		}
	}
}
