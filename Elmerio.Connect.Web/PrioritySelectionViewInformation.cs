using System;
using System.ComponentModel.DataAnnotations;
using ZenmeDor;
using ZenmeDor.Web;

namespace Elmerio.Connect.Web
{
  /// <summary>
  /// The priority selection information for the view.
  /// </summary>
  public class PrioritySelectionViewInformation
  {
    /// <summary>
    /// Gets or sets the priority key.
    /// </summary>
    /// <value>
    /// The priority key.
    /// </value>
    public String PriorityKey
    {
      get;
      set;
    }

    /// <summary>
    /// Gets or sets a value indicating whether the priority structure is defined.
    /// </summary>
    /// <value>
    ///   <c>true</c> if the priority structure is defined; otherwise, <c>false</c>.
    /// </value>
    public Boolean DefinePriorityStructure
    {
      get;
      set;
    }

    /// <summary>
    /// Gets or sets the priority values.
    /// </summary>
    /// <value>
    /// The priority values.
    /// </value>
    [RequiredIfTrue("DefinePriorityStructure")]
    public String PriorityValues
    {
      get;
      set;
    }

    /// <summary>
    /// Gets or sets a value indicating whether [exclude non priority items].
    /// </summary>
    /// <value>
    ///   <c>true</c> if [exclude non priority items]; otherwise, <c>false</c>.
    /// </value>
    public Boolean ExcludeNonPriorityItems
    {
      get;
      set;
    }
  }
}
