/*
 * Opens a file stream with FileMode.Create, which creates a new file or truncates an existing one.
 */
using System.IO;

namespace ZenmeDor
{
    #region Using Directives

    #endregion

    public class FileStreamFactory : IStreamFactory
    {
        #region Public Methods and Operators

        public Stream CreateComponent(string fileName)
        {
            return new FileStream(fileName, FileMode.Create);
        }

        #endregion
    }
}
