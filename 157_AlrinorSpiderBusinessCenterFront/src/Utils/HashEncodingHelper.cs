using System;
using System.Security.Cryptography;
using System.Text;

namespace Alrinor.Spider.BusinessCenter.Frontend.Utils
{
	public static class HashEncodingHelper
	{
		public static string EncodeBase64(string text) => Convert.ToBase64String(Encoding.UTF8.GetBytes(text));

		/// <summary>
		/// Lower-case hex MD5 of the UTF-8 text, as HTTP digest authentication asks.
		/// </summary>
		public static string CreateMd5Hash(string text)
		{
			using (var md5 = MD5.Create())
			{
				var hash = md5.ComputeHash(Encoding.UTF8.GetBytes(text));
				var sb = new StringBuilder(hash.Length * 2);
				foreach (var b in hash) sb.Append(b.ToString("x2"));
				return sb.ToString();
			}
		}
	}
}
