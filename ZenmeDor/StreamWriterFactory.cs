/*
 * Wraps an output stream in a StreamWriter that uses Encoding.UTF8, so text is written with a
 * leading byte-order mark; disposing the writer also disposes the stream.
 */
using System.IO;
using System.Text;

namespace ZenmeDor
{
    #region Using Directives

    #endregion

    public class StreamWriterFactory : ITextWriterFactory
    {
        #region Public Methods and Operators

        public TextWriter CreateComponent(Stream outputStream)
        {
            return new StreamWriter(outputStream, Encoding.UTF8);
        }

        #endregion
    }
}
