using System.ComponentModel;
using System.Text;

namespace lanroVio
{
    public static class StringExtensions
    {
        /// <summary>The text parsed as T, or default(T) when it does not parse.</summary>
        public static T ParseOrDefault<T>(this string? text)
        {
            try
            {
                return (T)TypeDescriptor.GetConverter(typeof(T)).ConvertFromInvariantString(text!.Trim())!;
            }
            catch
            {
                return default!;
            }
        }
    }

    public static class EncodingExtensions
    {
        /// <summary>The system's ANSI code page.</summary>
        public static Encoding SystemDefault => Encoding.GetEncoding(System.Globalization.CultureInfo.CurrentCulture.TextInfo.ANSICodePage);
    }
}
