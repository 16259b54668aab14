using System;

namespace Elmerio.Connect.Web
{
  /// <summary>
  /// Defines try parsing to nullable types.
  /// </summary>
  public static class TryParseToNullable
  {
    /// <summary>
    /// Attempts to convert the specified value to a nullable int.
    /// </summary>
    /// <param name="value">The value.</param>
    /// <param name="parsedValue">The parsed value.</param>
    /// <returns>A value indicating whether the operation was successful.</returns>
    public static bool FromInt(string value, out int? parsedValue)
    {
      int parsed;
      // Uses the current culture; null, empty or out-of-range text fails and sets null.
      if (int.TryParse(value, out parsed))
      {
        parsedValue = parsed;
        return true;
      }
      else
      {
        parsedValue = null;
        return false;
      }
    }

    /// <summary>
    /// Attempts to convert the specified value to a nullable Guid.
    /// </summary>
    /// <param name="value">The value.</param>
    /// <param name="parsedValue">The parsed value.</param>
    /// <returns>A value indicating whether the operation was successful.</returns>
    public static bool FromGuid(string value, out Guid? parsedValue)
    {
      Guid parsed;
      // Null or malformed text fails and sets null rather than Guid.Empty.
      if (Guid.TryParse(value, out parsed))
      {
        parsedValue = parsed;
        return true;
      }
      else
      {
        parsedValue = null;
        return false;
      }
    }
  }
}
