/*
 * Keeps a process-wide key/object store in a static ConcurrentDictionary and offers a get-or-load
 * helper. That helper asks the caller's getter first, and only on a miss calls loader, passes the
 * result to saver and returns it.
 */
using System;
using System.Collections.Concurrent;

namespace Ralrotix.Utility
{
    /// <summary>
    /// 从缓存取值: 命中时返回 true 并给出 data
    /// </summary>
    public delegate bool CacheGetter<T>(out T data);

    /// <summary>
    /// 进程内缓存帮助类
    /// </summary>
    public static class CacheHelper
    {
        private static readonly ConcurrentDictionary<string, object> store = new ConcurrentDictionary<string, object>();

        /// <summary>
        /// 先从缓存取; 未命中时由 loader 加载, 交给 saver 保存后返回
        /// </summary>
        public static T get<T>(CacheGetter<T> getter, Func<T> loader, Action<T> saver)
        {
            T data;
            if (getter(out data))
            {
                return data;
            }
            data = loader();
            saver(data);
            return data;
        }

        /// <summary>
        /// Returns null both for a missing key and for a key stored with null, so the two cases
        /// look the same to callers.
        /// </summary>
        public static object getCache(string key)
        {
            object data;
            return store.TryGetValue(key, out data) ? data : null;
        }

        public static void InsertCache(string key, object data)
        {
            store[key] = data;
        }
    }
}
