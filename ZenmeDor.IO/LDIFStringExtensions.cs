/*
 * Tests whether a string ends with a space; LDIFValueSpec base64-encodes such values.
 */
using System;

namespace ZenmeDor.IO
{
  public static class LDIFStringExtensions
  {
    private const string WhitespaceString = " ";

    public static bool HasTrailingWhitespace(this string item)
    {
      return item.EndsWith(WhitespaceString);
    }
  }
}
