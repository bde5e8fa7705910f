// Stand-in for Akavache's BlobCache: the app's name and its LocalMachine cache, a SQLite file in the
// app's data folder (Android.Phone.DataDir), reopened when that folder changes.
using System.IO;

namespace Akavache
{
    public static class BlobCache
    {
        static readonly object gate = new object();
        static Sqlite3.SQLitePersistentBlobCache localMachine;

        public static string ApplicationName { get; set; }

        /// <summary>The cache kept on this machine: blobs.db in the current data folder.</summary>
        public static IBlobCache LocalMachine
        {
            get
            {
                var path = Path.Combine(Android.Phone.DataDir, "blobs.db");
                lock (gate)
                {
                    if (localMachine == null || localMachine.DatabasePath != path)
                    {
                        localMachine?.Dispose();
                        localMachine = new Sqlite3.SQLitePersistentBlobCache(path);
                    }
                    return localMachine;
                }
            }
        }
    }
}
