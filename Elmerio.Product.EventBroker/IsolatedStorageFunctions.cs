using System.IO;
using System.IO.IsolatedStorage;

namespace Elmerio.Product.EventBroker
{
    public static class IsolatedStorageFunctions
    {
        private const string StoredValuesUrl = "http://provider.example/EventBroker/StoredValues";
        private const string ProviderUrl = "http://provider.example/EventBroker/";

        /// <summary>
        /// Returns an IsolatedStorageFileStream scoped to the assembly and machine that
        /// can be used for writing files.
        /// </summary>
        /// <param name="filePath">The name of the file to save to.</param>
        /// <returns>
        /// 	<SwitchProviderPanel>IsolatedStorageFileStream</SwitchProviderPanel>
        /// </returns>
        public static IsolatedStorageFileStream GetIsolatedStorageStreamForWriting(string filePath)
        {
            IsolatedStorageFile isf = GetIsolatedStorageFile();
            // Create truncates, so a shorter rewrite leaves none of the old content behind.
            return new IsolatedStorageFileStream(filePath, FileMode.Create, FileAccess.Write,
                                                 isf);
        }

        /// <summary>
        /// Returns an IsolatedStorageFileStream scoped to the assembly and machine that can be
        /// used for reading files.
        /// </summary>
        /// <param name="filePath">The path of the file to be retrieved.</param>
        /// <returns>
        /// <SwitchProviderPanel>IsolatedStorageFileStream</SwitchProviderPanel>
        /// </returns>
        public static IsolatedStorageFileStream GetIsolatedStorageStreamForReading(string filePath)
        {
            IsolatedStorageFile isf = GetIsolatedStorageFile();
            // FileMode.Open throws if the file is absent, so callers may check FileExists first.
            return new IsolatedStorageFileStream(filePath, FileMode.Open, FileAccess.Read,
                                                 isf);
        }

        /// <summary>
        /// Determines file existence in IsolatedStorage (scoped against the assembly and machine)
        /// </summary>
        /// <param name="filePath">path to the expected file</param>
        /// <returns>
        /// <SwitchProviderPanel>bool result</SwitchProviderPanel>
        /// </returns>
        public static bool FileExists(string filePath)
        {
            return GetIsolatedStorageFile().FileExists(filePath);
        }

        /// <summary>
        /// Deletes every stored file at the store root.
        /// </summary>
        public static void ClearIsolatedStorage()
        {
            IsolatedStorageFile isf = GetIsolatedStorageFile();
            // The "*" pattern lists only root-level file names. Subdirectories, and any files
            // inside them, are not returned and so are not deleted.
            string[] files = isf.GetFileNames("*");
            foreach (string file in files)
            {
                isf.DeleteFile(file);
            }
        }

        private static IsolatedStorageFile GetIsolatedStorageFile()
        {

            // The store is keyed by these two Url evidence objects rather than by the calling
            // assembly's own identity. Changing either URL constant points at a different store
            // and leaves files written under the old one unreachable.
            IsolatedStorageFile isf =
                IsolatedStorageFile.GetStore(IsolatedStorageScope.Assembly | IsolatedStorageScope.Machine,
                                    new System.Security.Policy.Url(ProviderUrl),
                                    new System.Security.Policy.Url(StoredValuesUrl));
            return isf;
        }
    }
}
