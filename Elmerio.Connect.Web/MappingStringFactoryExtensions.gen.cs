/*
 * Converts triples to and from a flat text form in which fields are joined by "::" and records by
 * ";;". DeserializeToTupleCollection uses InnerDeserialize to split and validate the text, then
 * builds tuples. EnumToSelectDropdownComponent turns an enum's names and display values into the
 * strings a dropdown needs, and DataArrayString quotes items into a bracketed list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ZenmeDor.Web;

namespace Elmerio.Connect.Web
{
  public static class MappingStringFactoryExtensions
  {
    public const string PairSeparator = "::";
    public const string NewLineSeparator = ";;";

    public static string SerializeTupleCollection<T1, T2, T3>(this IEnumerable<Tuple<T1, T2, T3>> tupleToSerialize)
    {

      // Example: the triples (a, b, c) and (d, e, f) become "a::b::c;;d::e::f".
      return string.Join(NewLineSeparator,
        tupleToSerialize.Select(
          item =>
            item.Item1 + PairSeparator + item.Item2 + PairSeparator + item.Item3));
    }

    public static IEnumerable<Tuple<string, string, string>> DeserializeToTupleCollection(this string serializedTupleCollectionString, bool isDistinct = true)
    {

      var tupleCollection = new List<Tuple<string, string, string>>();
      var stringArrayCollection = InnerDeserialize(serializedTupleCollectionString, isDistinct);
      // InnerDeserialize has already forced every record to the first record's length, so checking
      // the first record decides for all of them; text made of two-field records gives an empty
      // result.
      if (stringArrayCollection.Count > 0 && stringArrayCollection.First().Length == 3)
      {
        foreach (var item in stringArrayCollection)
        {
          var tupleItem = new Tuple<string, string, string>(item[0], item[1], item[2]);
          tupleCollection.Add(tupleItem);
        }
      }
      return tupleCollection;
    }

    public static List<string[]> InnerDeserialize(this string serializedString, bool isDistinct = false)
    {
      var listOfStrings = new List<string[]>();
      // Null, empty or whitespace input returns an empty list before First below is reached.
      if (string.IsNullOrWhiteSpace(serializedString)) return listOfStrings;

      // Empty records are dropped, so "a::b;;;;c::d" yields two records; with isDistinct,
      // identical record text is kept only once.
      var listOfStringArrays =
        isDistinct ?
        serializedString
          .Split(new[] {NewLineSeparator}, StringSplitOptions.RemoveEmptyEntries)
          .Distinct()
          .ToArray() :
        serializedString
          .Split(new[] {NewLineSeparator}, StringSplitOptions.RemoveEmptyEntries);

      foreach (var serializedStringArray in listOfStringArrays)
      {
        // Empty fields are dropped as well, so "a::::b" counts as two fields.
        var stringArray = 
          serializedStringArray
          .Split(new[] {PairSeparator}, StringSplitOptions.RemoveEmptyEntries);
        // A record made only of separators, such as "::", has no fields and is skipped.
        if (stringArray.Length == 0)
        {
          continue;
        }
        var sourceString = stringArray[0];
        // A record with a single field has no target field and fails with an error that names its
        // source.
        if (stringArray.Length == 1) throw new Exception(string.Format(MappingStringFactoryExtensionsResources.MissingTargetFieldException, sourceString));
        if (stringArray.Length == 2 || stringArray.Length == 3) listOfStrings.Add(stringArray);
        if (stringArray.Length > 3) throw new Exception(string.Format(MappingStringFactoryExtensionsResources.SeparatorInFieldException, PairSeparator));
      }
      // If every record was skipped, First throws because the list is empty.
      var firstLengthOfArray = listOfStrings.First().Length;
      foreach (var stringArray in listOfStrings)
      {
        // Records of two and three fields cannot be mixed; for example, "a::b;;c::d::e" throws
        // here.
        if (stringArray.Length != firstLengthOfArray)
        {
          throw new Exception(
            string.Format(MappingStringFactoryExtensionsResources.LengthOfStringArrayInTheListException,
              firstLengthOfArray, stringArray.Length), null);
        }
      }
      return listOfStrings;
    }

    public static SelectDropdownComponent EnumToSelectDropdownComponent<TEnum>(TEnum defaultValue)
    {
      IDictionary<string, string> enumDictionary = new Dictionary<string, string>();

      // Look for objects inside a given enum.
      foreach (TEnum item in Enum.GetValues(typeof(TEnum)))
      {
        enumDictionary.Add(item.ToString(), item.GetDisplayValue());
      }

      // This is the output for real value.
      var realArrayString = "["+string.Join(", ", enumDictionary.Select(item => "'"+PairSeparator+item.Key+PairSeparator+"'"))+"]";
      // This is the output of string that will be used to bind to datasourse.
      var displayArrayString = "["+string.Join(", ", enumDictionary.Select(item => "'"+item.Value+"'"))+"]";
      // This is the output of string that will be hard coded in JS.
      var prettyDisplayArrayString = "["+string.Join(", ", enumDictionary.Select(item => "'<span style=\"color:blue;font-weight:bold;font- size:14px\"> "+item.Key+" </span>'"))+"]";

      // Find where is the index of default value.
      var realArrayStringDefaultIndex = Array.IndexOf(Enum.GetValues(typeof(TEnum)), defaultValue);

      // Example: for an enum {Red, Blue}, the real array is "['::Red::', '::Blue::']". The index
      // comes from Enum.GetValues order, so it matches that array; a value that is not defined
      // gives -1, which the constructor rejects.
      var outputEnumStringComponent = new SelectDropdownComponent(enumDictionary, realArrayString, displayArrayString, prettyDisplayArrayString, realArrayStringDefaultIndex);

      return outputEnumStringComponent;

    }

    public static string DataArrayString<T>(this IEnumerable<T> listOfData)
    {
      // Example: 1 and 2 give "['1','2']"; an empty sequence gives "[]".
      return $"[{string.Join(",", listOfData.Select(item => $"'{item}'"))}]";
    }
  }
}
