using System.IO;
using System.IO.IsolatedStorage;
using System.Runtime.Serialization.Formatters.Binary;

namespace Intuit.Jalrato.Map.Core.Net
{
    internal static partial class ProxyCredentials
    {
        /// <summary>
        /// Reads the credentials stored in the user's isolated storage; null when none are stored.
        /// </summary>
        private static Credentials Load()
        {
            using (IsolatedStorageFile store = IsolatedStorageFile.GetUserStoreForAssembly())
            {
                if (!store.FileExists(PROXY_CREDENTIALS_FILE_NAME))
                    return null;

                using (IsolatedStorageFileStream stream = new IsolatedStorageFileStream(PROXY_CREDENTIALS_FILE_NAME, FileMode.Open, store))
                    return (Credentials)new BinaryFormatter().Deserialize(stream);
            }
        }
    }
}
