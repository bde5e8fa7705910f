// Stand-in for Akavache's JsonSerializationMixin: objects go into an IBlobCache as JSON blobs.
using System;
using System.Reactive;
using System.Reactive.Linq;
using System.Text.Json;

namespace Akavache
{
    public static class JsonSerializationMixin
    {
        public static IObservable<Unit> InsertObject<T>(this IBlobCache blobCache, string key, T value, DateTimeOffset? absoluteExpiration = null)
        {
            return blobCache.Insert(key, JsonSerializer.SerializeToUtf8Bytes(value), absoluteExpiration);
        }

        public static IObservable<T> GetObject<T>(this IBlobCache blobCache, string key)
        {
            return blobCache.Get(key).Select(data => JsonSerializer.Deserialize<T>(data));
        }

        public static IObservable<Unit> InvalidateObject<T>(this IBlobCache blobCache, string key)
        {
            return blobCache.Invalidate(key);
        }
    }
}
