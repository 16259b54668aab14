/*
 * Reads lines from a reader until one equals the delimiter or the input ends, returning them all
 * as an array.
 */
namespace ZenmeDor.IO
{
    using System.Collections.Generic;
    using System.IO;

    public static class TextReaderExtensions
    {
        public static string[] ReadLinesToSymbol(this TextReader textReader, string delimiter)
        {
            var toReturn = new List<string>();

            string currentLine;

            do
            {
                currentLine = textReader.ReadLine();

                // This runs before the loop test, so the array keeps the delimiter line, or ends
                // with a null at end of input.
                toReturn.Add(currentLine);
            }
            while (currentLine != null && !currentLine.Equals(delimiter));

            return toReturn.ToArray();
        }
    }
}
