using System;
using System.ComponentModel.DataAnnotations;
using Elmerio.Product.IdentityBroker;
using ZenmeDor.Web;

namespace Elmerio.Connect.Web
{
  /// <summary>
  /// Provides a view model for selecting a validator.
  /// </summary>
  public class ChooseValidatorViewInformation
  {
    #region Properties
    /// <summary>
    /// Gets or sets a value indicating whether the view being displayed is
    /// an edit view.
    /// </summary>
    public bool Edit { get; set; }

    /// <summary>
    /// Gets or sets the id of the connector for which to choose a validator.
    /// </summary>
    [Required]
    public Guid ConnectorId { get; set; }

    /// <summary>
    /// Gets or sets the validators that can be selected.
    /// </summary>
    public EntitySchemaFieldDefinitionFactoryDescription[] ValidatorNames { get; set; }

    /// <summary>
    /// Gets or sets the name of the validator to edit or create an entity schema field
    /// definition with.
    /// </summary>
    [Required]
    public string SelectedValidatorName { get; set; }

    /// <summary>
    /// Gets or sets the primary key field on the entity schema that is used to locate the
    /// entity schema field definition to edit.
    /// </summary>
    [RequiredIfTrue("Edit")]
    public Guid SchemaKey { get; set; }
    #endregion
  }
}
