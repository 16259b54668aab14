/*
 * Exposes a TextReader as a lazy sequence of lines, reading one line per step until ReadLine
 * returns null at end of input.
 */
using System.Collections.Generic;
using System.IO;

namespace ZenmeDor
{
    #region Using Directives

    #endregion

    public static class LinqToTextReader
    {
        #region Public Methods and Operators

        public static IEnumerable<string> AsEnumerable(this TextReader reader)
        {
            string line;

            while ((line = reader.ReadLine()) != null)
            {
                yield return line;
            }
        }

        #endregion
    }
}
