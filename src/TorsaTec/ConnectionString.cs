using System;
using System.Text;

namespace TorsaTec
{
    public static class ConnectionString
    {
        /// <summary>
        /// One field of a licence line: in format 1 the field's UTF-8 text in Base64; any other
        /// format is the text itself.
        /// </summary>
        public static string DecodeLicLine(string field, int format) =>
            format == 1 ? Encoding.UTF8.GetString(Convert.FromBase64String(field.Trim())) : field;
    }
}
