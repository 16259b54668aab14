/*
 * Carries the precomputed parts of a dropdown built from an enum: the name-to-display dictionary,
 * three bracketed array strings and the index of the default entry. The constructor rejects null
 * or blank strings and a negative index. The properties have no setters, so the values stay as
 * given.
 */
using System;
using System.Collections.Generic;

namespace Elmerio.Connect.Web
{
  /// <summary>
  /// A set of parameters that used to build a dropdown list.
  /// </summary>
  public class SelectDropdownComponent
  {
    public IDictionary<string, string> EnumDictionary { get; }
    public string RealArrayString { get; }
    public string DisplayArrayString { get; }
    public string PrettyDisplayArrayString { get; }
    /// <summary>
    /// As built by EnumToSelectDropdownComponent, this is the zero-based position of the default
    /// entry in the real array string.
    /// </summary>
    public int RealArrayStringDefaultIndex { get; }

    public SelectDropdownComponent(IDictionary<string, string> enumDictionary, string realArrayString, string displayArrayString, string prettyDisplayArrayString, int realArrayStringDefaultIndex)
    {
      if (enumDictionary == null) throw new ArgumentNullException("enumDictionary");
      if (realArrayString == null) throw new ArgumentNullException("realArrayString");
      if (displayArrayString == null) throw new ArgumentNullException("displayArrayString");
      if (prettyDisplayArrayString == null) throw new ArgumentNullException("prettyDisplayArrayString");
      // Null arguments have already failed above; these checks then reject text such as "" or "
      // ".
      if (string.IsNullOrWhiteSpace(realArrayString)) throw new ArgumentOutOfRangeException("realArrayString");
      if (string.IsNullOrWhiteSpace(displayArrayString)) throw new ArgumentOutOfRangeException("displayArrayString");
      if (string.IsNullOrWhiteSpace(prettyDisplayArrayString)) throw new ArgumentOutOfRangeException("prettyDisplayArrayString");
      // -1 from a failed Array.IndexOf lookup stops here.
      if (realArrayStringDefaultIndex < 0) throw new ArgumentOutOfRangeException("realArrayStringDefaultIndex");

      EnumDictionary = enumDictionary;
      RealArrayString = realArrayString;
      DisplayArrayString = displayArrayString;
      PrettyDisplayArrayString = prettyDisplayArrayString;
      RealArrayStringDefaultIndex = realArrayStringDefaultIndex;
    }
  }
}
