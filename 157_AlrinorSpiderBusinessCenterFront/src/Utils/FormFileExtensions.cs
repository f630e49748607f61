using System;
using System.IO;
using Microsoft.AspNetCore.Http;

namespace Alrinor.Spider.BusinessCenter.Frontend.Utils
{
	public static class FormFileExtensions
	{
		public static byte[] FileToBytes(this IFormFile file)
		{
			using (var stream = new MemoryStream())
			{
				file.CopyTo(stream);
				return stream.ToArray();
			}
		}

		/// <summary>
		/// The uploaded picture's bytes; with checkIsImage an upload that is not a PNG, JPEG or GIF
		/// is refused.
		/// </summary>
		public static byte[] GetImageBytes(this IFormFile file, bool checkIsImage)
		{
			var bytes = file.FileToBytes();
			if (checkIsImage && !IsImage(bytes))
				throw new InvalidDataException("The uploaded file is not a PNG, JPEG or GIF image");
			return bytes;
		}

		/// <summary>
		/// The picture carried in a hidden form field, as base64 or as a data URL; null when empty.
		/// </summary>
		public static byte[] GetImage(this string base64)
		{
			if (string.IsNullOrEmpty(base64)) return null;
			int comma = base64.IndexOf(',');
			return Convert.FromBase64String(base64.StartsWith("data:", StringComparison.Ordinal) && comma >= 0 ? base64.Substring(comma + 1) : base64);
		}

		private static bool IsImage(byte[] b) =>
			(b.Length > 8 && b[0] == 0x89 && b[1] == 0x50 && b[2] == 0x4E && b[3] == 0x47)
			|| (b.Length > 3 && b[0] == 0xFF && b[1] == 0xD8 && b[2] == 0xFF)
			|| (b.Length > 6 && b[0] == 0x47 && b[1] == 0x49 && b[2] == 0x46);
	}
}
