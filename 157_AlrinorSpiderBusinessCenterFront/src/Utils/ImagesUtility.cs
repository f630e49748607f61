using System;
using System.IO;
using Microsoft.AspNetCore.Hosting;

namespace Alrinor.Spider.BusinessCenter.Frontend.Utils
{
	/// <summary>
	/// The article pictures cached in the web root, and the empty picture shown when there is none.
	/// </summary>
	public static class ImagesUtility
	{
		/// <summary>
		/// A 1x1 transparent PNG.
		/// </summary>
		public static readonly byte[] EmptyPngImage = Convert.FromBase64String(
			"iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAYAAAAfFcSJAAAADUlEQVR42mNkYPhfDwAChwGA60e6kgAAAABJRU5ErkJggg==");

		public static string ArticleImagesPath(IHostingEnvironment env) =>
			Path.Combine(env.WebRootPath ?? env.ContentRootPath, "images-gen", "articles");

		/// <summary>
		/// The cached file's time, or DateTime.MinValue when it is not cached, so the service sends
		/// the picture.
		/// </summary>
		public static DateTime GetImageLastWriteTime(string path, string fileName)
		{
			var file = Path.Combine(path, fileName);
			return File.Exists(file) ? File.GetLastWriteTime(file) : DateTime.MinValue;
		}

		public static void CreateImage(byte[] image, string path, string fileName)
		{
			Directory.CreateDirectory(path);
			File.WriteAllBytes(Path.Combine(path, fileName), image);
		}

		public static bool CheckImageExists(string path, string fileName) => File.Exists(Path.Combine(path, fileName));
	}
}
