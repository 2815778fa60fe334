/*
 * String helpers that join a prefix with a dot, compare strings ordinally with or without case,
 * and hide the middle of a string.
 */
using System;


namespace Hosting.Internal.Utils
{
    public static class StringUtils
    {
        public static string AppendPrefix(string prefix, string contents)
        {
            // A null or empty prefix returns contents unchanged: ("a", "b") gives "a.b", while
            // ("", "b") gives "b".
            if (!string.IsNullOrEmpty(prefix))
            {
                return prefix + "." + contents;
            }
            return contents;
        }

        public static bool EqualsIgnoreCase(this string left, string right)
        {
            return string.Equals(left, right, StringComparison.OrdinalIgnoreCase);
        }

        public static bool EqualsOrdinal(this string left, string right)
        {
            return string.Equals(left, right, StringComparison.Ordinal);
        }

        public static string Mask(this string value, int prefix = 3, int postfix = 3)
        {
            Guard.NotNull(value, "value");
            // Negative counts are rejected here, before Substring would throw on them.
            Guard.Requires(prefix >= 0, "prefix");
            Guard.Requires(postfix >= 0, "postfix");

            // With the defaults, "abcdefgh" becomes "abc***fgh". A value of six characters or
            // fewer becomes the fixed "*****" and shows none of its characters.
            if (value.Length <= prefix + postfix)
            {
                return "*****";
            }

            return value.Substring(0, prefix) + "***" + value.Substring(value.Length - postfix, postfix);
        }
    }
}
