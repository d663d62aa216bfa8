using System.Reflection;
using System.Text.RegularExpressions;

namespace GN_Admin.ImportCSV.Methods
{
    // net48 has no regex source generator: the implementing part builds the regex once from the
    // pattern of its [GeneratedRegex] attribute.
    partial class CSVParser
    {
        private static Regex? lineBreaksPattern;

        private static partial Regex LineBreaksPattern => lineBreaksPattern ??=
            new Regex(typeof(CSVParser).GetProperty(nameof(LineBreaksPattern), BindingFlags.NonPublic | BindingFlags.Static)!
                .GetCustomAttribute<GeneratedRegexAttribute>()!.Pattern);
    }
}

namespace System.Text.RegularExpressions
{
    /// <summary>.NET 7's attribute, absent on net48: it carries the pattern of a regex property.</summary>
    [AttributeUsage(AttributeTargets.Method | AttributeTargets.Property, AllowMultiple = false, Inherited = false)]
    internal sealed class GeneratedRegexAttribute : Attribute
    {
        public GeneratedRegexAttribute(string pattern) { Pattern = pattern; }

        public string Pattern { get; }
    }
}
