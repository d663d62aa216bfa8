/*
 * Counts non-overlapping occurrences of a substring with an ordinal comparison, either
 * case-sensitive or case-insensitive.
 */
namespace GN_Admin.Common_methods
{
    public static class StringTools
    {
        /// <summary>How many times value occurs in text, without overlaps.</summary>
        public static int NumberOfOccurences(this string text, string value, bool ignoreCase)
        {
            var comparison = ignoreCase ? StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal;
            int count = 0;
            // Each search resumes just past the previous match, so "aaaa" holds "aa" 2 times, not
            // 3; an empty value stops the loop at once and gives 0.
            for (int i = text.IndexOf(value, comparison); i >= 0 && value.Length > 0; i = text.IndexOf(value, i + value.Length, comparison))
                count++;
            return count;
        }
    }
}
