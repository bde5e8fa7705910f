// Stand-in for Akavache's BlobCache: the app's name, its LocalMachine cache and its encrypted Secure
// cache, SQLite files in the app's data folder (Android.Phone.DataDir), reopened when that folder
// changes. The Secure cache's key stands in for the device's key store: a random key made once and
// kept in the data folder's file `keystore`.
using System.IO;
using System.Security.Cryptography;

namespace Akavache
{
    public static class BlobCache
    {
        static readonly object gate = new object();
        static Sqlite3.SQLitePersistentBlobCache localMachine;
        static Sqlite3.SQLiteEncryptedBlobCache secure;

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

        /// <summary>The encrypted cache: secret.db in the current data folder.</summary>
        public static ISecureBlobCache Secure
        {
            get
            {
                var path = Path.Combine(Android.Phone.DataDir, "secret.db");
                lock (gate)
                {
                    if (secure == null || secure.DatabasePath != path)
                    {
                        secure?.Dispose();
                        secure = new Sqlite3.SQLiteEncryptedBlobCache(path, Key(Path.Combine(Android.Phone.DataDir, "keystore")));
                    }
                    return secure;
                }
            }
        }

        static byte[] Key(string file)
        {
            if (!File.Exists(file))
                File.WriteAllBytes(file, RandomNumberGenerator.GetBytes(32));
            return File.ReadAllBytes(file);
        }
    }
}
