// Small working replacement for XNA's Microsoft.Xna.Framework.Storage, which MonoGame does not
// have. There is one local storage device and no selector; a container is a folder named after it
// under the user's data folder, or under the folder that the STORAGE_ROOT environment variable
// names. Files are real files. Every Begin call completes at once and calls its callback before
// it returns.
using System;
using System.IO;
using System.Threading.Tasks;

namespace Microsoft.Xna.Framework.Storage
{
    public sealed class StorageDevice
    {
        public static IAsyncResult BeginShowSelector(AsyncCallback callback, object state)
        {
            return BeginShowSelector(PlayerIndex.One, callback, state);
        }

        public static IAsyncResult BeginShowSelector(PlayerIndex player, AsyncCallback callback, object state)
        {
            return complete(new StorageDevice(), callback, state);
        }

        public static StorageDevice EndShowSelector(IAsyncResult result)
        {
            return ((Task<StorageDevice>)result).Result;
        }

        public IAsyncResult BeginOpenContainer(string displayName, AsyncCallback callback, object state)
        {
            string root = Environment.GetEnvironmentVariable("STORAGE_ROOT");
            if (string.IsNullOrEmpty(root))
                root = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create);
            return complete(new StorageContainer(Directory.CreateDirectory(Path.Combine(root, displayName)).FullName), callback, state);
        }

        public StorageContainer EndOpenContainer(IAsyncResult result)
        {
            return ((Task<StorageContainer>)result).Result;
        }

        private static IAsyncResult complete<T>(T value, AsyncCallback callback, object state)
        {
            Task<T> result = new Task<T>(_ => value, state);
            result.RunSynchronously();
            if (callback != null)
                callback(result);
            return result;
        }
    }

    public sealed class StorageContainer : IDisposable
    {
        private readonly string folder;

        internal StorageContainer(string folder)
        {
            this.folder = folder;
        }

        public bool FileExists(string file)
        {
            return File.Exists(Path.Combine(folder, file));
        }

        public Stream OpenFile(string file, FileMode fileMode)
        {
            return File.Open(Path.Combine(folder, file), fileMode);
        }

        public Stream OpenFile(string file, FileMode fileMode, FileAccess fileAccess)
        {
            return File.Open(Path.Combine(folder, file), fileMode, fileAccess);
        }

        public void Dispose()
        {
        }
    }
}
