// Stand-in for Akavache.Sqlite3.SQLiteEncryptedBlobCache: a SQLitePersistentBlobCache whose blobs are
// sealed with AES-GCM under the phone's key, so that its file holds nothing readable.
using System;
using System.Reactive;
using System.Reactive.Linq;
using System.Security.Cryptography;

namespace Akavache.Sqlite3
{
    public class SQLiteEncryptedBlobCache : ISecureBlobCache
    {
        const int NonceSize = 12, TagSize = 16;

        readonly SQLitePersistentBlobCache blobs;
        readonly byte[] secret;

        /// <summary>
        /// Takes the raw key as bytes, unlike Akavache, whose constructor takes an encryption
        /// provider and a scheduler instead.
        /// </summary>
        public SQLiteEncryptedBlobCache(string databaseFile, byte[] secret)
        {
            blobs = new SQLitePersistentBlobCache(databaseFile);
            this.secret = secret;
        }

        public string DatabasePath => blobs.DatabasePath;

        public IObservable<Unit> Insert(string key, byte[] data, DateTimeOffset? absoluteExpiration = null)
            => blobs.Insert(key, Seal(data), absoluteExpiration);

        public IObservable<byte[]> Get(string key) => blobs.Get(key).Select(Open);

        public IObservable<Unit> Invalidate(string key) => blobs.Invalidate(key);

        public void Dispose() => blobs.Dispose();

        /// <summary>Nonce, tag, then the cipher text.</summary>
        byte[] Seal(byte[] data)
        {
            var sealedData = new byte[NonceSize + TagSize + data.Length];
            RandomNumberGenerator.Fill(sealedData.AsSpan(0, NonceSize));
            using (var aes = new AesGcm(secret, TagSize))
                aes.Encrypt(sealedData.AsSpan(0, NonceSize), data, sealedData.AsSpan(NonceSize + TagSize), sealedData.AsSpan(NonceSize, TagSize));
            return sealedData;
        }

        byte[] Open(byte[] sealedData)
        {
            var data = new byte[sealedData.Length - NonceSize - TagSize];
            using (var aes = new AesGcm(secret, TagSize))
                aes.Decrypt(sealedData.AsSpan(0, NonceSize), sealedData.AsSpan(NonceSize + TagSize), sealedData.AsSpan(NonceSize, TagSize), data);
            return data;
        }
    }
}
