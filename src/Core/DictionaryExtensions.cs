/*
 * Deletes every null-valued entry in place and returns the same dictionary, so calls can be
 * chained.
 */
using System.Collections.Generic;
using System.Linq;

namespace LANVEVEX.Extensions
{
    public static class DictionaryExtensions
    {
        public static Dictionary<string, object> RemoveNullValues(this Dictionary<string, object> dictionary)
        {
            // ToList copies the keys first, because removing from a Dictionary while enumerating
            // it throws.
            foreach (string key in dictionary.Where(pair => pair.Value == null).Select(pair => pair.Key).ToList())
            {
                dictionary.Remove(key);
            }
            return dictionary;
        }
    }
}
