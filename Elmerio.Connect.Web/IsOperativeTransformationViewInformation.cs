/*
 * Holds the form model for the is-operative transformation, with the names of the start, end and
 * target fields, the two flag strings and three options. It also carries the adapter's schema and
 * list of adapters, used to fill the form's choices.
 */
namespace Elmerio.Connect.Web
{
  using System.Collections.Generic;
  using System.ComponentModel.DataAnnotations;
  using ZenmeDor;
  using ZenmeDor.Collections;
  using IdentityBroker.Entity.Schema.Interfaces;
  using Product.IdentityBroker;

  public class IsOperativeTransformationViewInformation : ITransformationViewInformation
  {
    #region Properties

    [Required]
    public string Start { get; set; }

    [Required]
    public string End { get; set; }

    [Required]
    public string Target { get; set; }

    [Required]
    public string IsOperative { get; set; }

    [Required]
    public string IsNotOperative { get; set; }

    /// <summary>
    /// Required cannot reject a non-nullable bool, because a bound bool always has a value.
    /// </summary>
    [Required]
    public bool UseLocal { get; set; }

    [Required]
    public bool NullEndDateValid { get; set; }

    [Required]
    public bool EndDateInclusive { get; set; }

    [Required]
    public bool EditMode { get; set; }

    public TransformationDetailsViewInformation CoreDetails { get; set; }
    /// <summary>
    /// Maps each schema field key to its value type.
    /// </summary>
    public IDictionary<GroupedNameValueCollectionKey, ValueType> AdapterSchemaTypes { get; set; }
    public IEntitySchemaConfiguration AdapterSchema { get; set; }
    public IDictionary<System.Guid, string> Adapters { get; set; }
    /// <summary>
    /// Lists the value types String and DateTime. A new array is built each time the property is
    /// read.
    /// </summary>
    public IEnumerable<ValueType> RequiredTypes => new[] { ValueType.String, ValueType.DateTime };

    #endregion
  }
}
