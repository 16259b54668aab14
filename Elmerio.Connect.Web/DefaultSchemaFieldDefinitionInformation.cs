using System;
using System.ComponentModel.DataAnnotations;
using System.Web.Mvc;
using System.Xml.Linq;

namespace Elmerio.Connect.Web
{
  /// <summary>
  /// Represents the basic information for an entity schema field definition.
  /// </summary>
  public class DefaultSchemaFieldDefinitionInformation : SchemaFieldDefinitionInformation
  {
    #region Fields
    private static readonly XName CustomSchemaElementName = "field";
    private XElement _CustomSchemaConfiguration;
    #endregion

    #region Properties
    /// <summary>
    /// Gets or sets the custom schema configuration.
    /// </summary>
    [AllowHtml]
    [DataType(DataType.Html)]
    public string CustomSchemaConfigurationString
    {
      get
      {
        // The empty string stands for no configuration. Five trailing newlines are appended after
        // the XML, presumably to leave blank room when it is shown in the editor.
        return this.CustomSchemaConfiguration == null ?
          string.Empty : this.CustomSchemaConfiguration.ToString() +
            string.Format("{0}{0}{0}{0}{0}", Environment.NewLine);
      }
      set
      {
        // XElement.Parse throws on malformed or fragment input, so invalid XML posted from the
        // form fails model binding here. Null clears the configuration.
        CustomSchemaConfiguration = (value == null) ? null : XElement.Parse(value);
      }
    }

    /// <summary>
    /// Gets or sets the custom schema configuration.
    /// </summary>
    [AllowHtml]
    [DataType(DataType.Html)]
    public XElement CustomSchemaConfiguration
    {
      get
      {
        return _CustomSchemaConfiguration;
      }
      set
      {
        // The stored element is always named "field". Any element with another name is wrapped
        // inside a new "field" element rather than renamed.
        _CustomSchemaConfiguration = value == null ? null :
          value.Name.Equals(CustomSchemaElementName) ? value :
            new XElement(CustomSchemaElementName, value);

        // Setting null still leaves an empty "field" element, so the getter never returns null
        // after any set. As a result, the string getter yields the empty string only before the
        // first assignment.
        if (CustomSchemaConfiguration == null)
          _CustomSchemaConfiguration = new XElement(CustomSchemaElementName);
      }
    }
    #endregion
  }
}
