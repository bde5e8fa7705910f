// Stand-in for Akavache.Sqlite3.SQLitePersistentBlobCache: the blobs live in a SQLite file (through
// sqlite-net-pcl), so they survive a restart of the app. Each call runs at once and its observable
// replays the outcome.
using System;
using System.Collections.Generic;
using System.Reactive;
using System.Reactive.Linq;
using SQLite;

namespace Akavache.Sqlite3
{
    public class SQLitePersistentBlobCache : IBlobCache
    {
        /// <summary>One row of the cache file.</summary>
        [Table("CacheElement")]
        class CacheElement
        {
            [PrimaryKey]
            public string Key { get; set; }
            public byte[] Value { get; set; }
            /// <summary>UTC ticks after which the row counts as gone; null for never.</summary>
            public long? Expiration { get; set; }
        }

        readonly SQLiteConnection connection;

        /// <summary>
        /// Akavache's constructor also takes a scheduler; this stub has none, so every call works
        /// on the caller's thread under a lock on the connection.
        /// </summary>
        public SQLitePersistentBlobCache(string databaseFile)
        {
            DatabasePath = databaseFile;
            connection = new SQLiteConnection(databaseFile);
            connection.CreateTable<CacheElement>();
        }

        public string DatabasePath { get; }

        public IObservable<Unit> Insert(string key, byte[] data, DateTimeOffset? absoluteExpiration = null)
        {
            return Run(() =>
            {
                connection.InsertOrReplace(new CacheElement
                {
                    Key = key,
                    Value = data,
                    Expiration = absoluteExpiration?.UtcTicks
                });
                return Unit.Default;
            });
        }

        public IObservable<byte[]> Get(string key)
        {
            return Run(() =>
            {
                var row = connection.Find<CacheElement>(key);
                if (row == null || (row.Expiration.HasValue && row.Expiration.Value <= DateTimeOffset.UtcNow.UtcTicks))
                    throw new KeyNotFoundException("The given key '" + key + "' was not present in the cache.");
                return row.Value;
            });
        }

        public IObservable<Unit> Invalidate(string key)
        {
            return Run(() =>
            {
                connection.Delete<CacheElement>(key);
                return Unit.Default;
            });
        }

        public void Dispose()
        {
            lock (connection)
                connection.Close();
        }

        IObservable<T> Run<T>(Func<T> work)
        {
            try
            {
                lock (connection)
                    return Observable.Return(work());
            }
            catch (Exception e)
            {
                return Observable.Throw<T>(e);
            }
        }
    }
}
