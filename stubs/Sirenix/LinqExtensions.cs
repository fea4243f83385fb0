// Stand-in for Sirenix's utility extensions (Sirenix.Utilities): GetValue on a dictionary.
using System.Collections.Generic;

namespace Sirenix.Utilities
{
    public static class DictionaryExtensions
    {
        /// <summary>
        /// The value under key, or the type's default when the key is absent.
        /// </summary>
        public static TValue GetValue<TKey, TValue>(this Dictionary<TKey, TValue> dictionary, TKey key)
            => dictionary.TryGetValue(key, out var value) ? value : default;
    }
}
