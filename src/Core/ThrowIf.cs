/*
 * Argument guards grouped by kind of check. Each one does nothing when the value passes. When it
 * fails, it throws the matching standard argument exception and names the parameter.
 */
using System;
using System.Collections;

namespace LANVEVEX.Utility
{
    public static class ThrowIf
    {
        public static class Argument
        {
            public static void IsNull(object value, string name)
            {
                if (value == null)
                {
                    throw new ArgumentNullException(name);
                }
            }
        }

        public static class String
        {
            public static void IsNullOrEmpty(string value, string name)
            {
                // Both null and "" fail; whitespace such as " " passes.
                if (string.IsNullOrEmpty(value))
                {
                    throw new ArgumentException("Value cannot be null or empty.", name);
                }
            }
        }

        public static class Collection
        {
            public static void IsNullOrEmpty(ICollection collection, string name)
            {
                // Takes the non-generic ICollection, so arrays and lists qualify but a bare
                // IEnumerable does not.
                if (collection == null || collection.Count == 0)
                {
                    throw new ArgumentException("Collection cannot be null or empty.", name);
                }
            }
        }

        public static class Value
        {
            public static void IsZero(int value, string name)
            {
                // Only exactly zero fails; negative values pass.
                if (value == 0)
                {
                    throw new ArgumentOutOfRangeException(name, value, "Value cannot be zero.");
                }
            }
        }
    }
}
