// Stand-in for Akavache's IBlobCache and ISecureBlobCache: a store of byte blobs by key, each call an observable.
using System;
using System.Reactive;

namespace Akavache
{
    public interface IBlobCache : IDisposable
    {
        /// <summary>Stores the blob under the key, replacing what was there.</summary>
        IObservable<Unit> Insert(string key, byte[] data, DateTimeOffset? absoluteExpiration = null);

        /// <summary>The blob under the key; errors with KeyNotFoundException when there is none (or it expired).</summary>
        IObservable<byte[]> Get(string key);

        /// <summary>Removes the blob under the key, if any.</summary>
        IObservable<Unit> Invalidate(string key);
    }

    /// <summary>A blob cache that keeps its blobs encrypted.</summary>
    public interface ISecureBlobCache : IBlobCache
    {
    }
}
