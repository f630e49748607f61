using System;
using System.Text;

namespace Alrinor.Common.Web
{
    /// <summary>
    /// Text encodings for use in request paths and query strings.
    /// </summary>
    public static class StringExtensions
    {
        /// <summary>
        /// UTF-8 bytes as URL-safe base64: '-' and '_' instead of '+' and '/', no '=' padding.
        /// </summary>
        public static string EncodeToBase64ForUrl(this string text)
        {
            return Convert.ToBase64String(Encoding.UTF8.GetBytes(text)).TrimEnd('=').Replace('+', '-').Replace('/', '_');
        }
    }
}
