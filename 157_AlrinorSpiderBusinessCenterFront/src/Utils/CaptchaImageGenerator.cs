/*
 * Makes captcha text and draws it to a bitmap. CreateRandomText only returns a string, so the
 * caller passes it to SetText before calling GenerateImage. Each GenerateImage call disposes the
 * previous Image and replaces it.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Security.Cryptography;

namespace Alrinor.Spider.BusinessCenter.Frontend.Utils
{
	/// <summary>
	/// Draws a captcha: the text in the given font, slightly rotated per letter, over noise lines.
	/// Uses System.Drawing (off Windows through libgdiplus, with the runtime option
	/// System.Drawing.EnableUnixSupport that the project sets).
	/// </summary>
	public sealed class CaptchaImageGenerator
	{
		// No 0/O, 1/I/l, which read alike.
		private const string Letters = "ABCDEFGHJKLMNPQRSTUVWXYZ23456789";
		private readonly int _width;
		private readonly int _height;
		private readonly FontFamily _fontFamily;
		private string _text = string.Empty;

		public CaptchaImageGenerator(int width, int height, FontFamily fontFamily)
		{
			_width = width;
			_height = height;
			_fontFamily = fontFamily;
		}

		public Bitmap Image { get; private set; }

		public string CreateRandomText(int length)
		{
			var chars = new char[length];
			for (int i = 0; i < length; i++)
				chars[i] = Letters[RandomNumberGenerator.GetInt32(Letters.Length)];
			return new string(chars);
		}

		public void SetText(string text)
		{
			_text = text ?? string.Empty;
		}

		public void GenerateImage()
		{
			// This bitmap is not disposed here; it becomes Image and is disposed by the next
			// GenerateImage call.
			var bitmap = new Bitmap(_width, _height);
			// The glyph size is half the image height in pixels, e.g. 25 px for a 50 px tall
			// image.
			using (var g = Graphics.FromImage(bitmap))
			using (var font = new Font(_fontFamily, _height * 0.5f, FontStyle.Bold, GraphicsUnit.Pixel))
			{
				g.SmoothingMode = SmoothingMode.AntiAlias;
				g.Clear(Color.White);
				using (var pen = new Pen(Color.LightGray))
				{
					for (int i = 0; i < 8; i++)
						g.DrawLine(pen, RandomNumberGenerator.GetInt32(_width), RandomNumberGenerator.GetInt32(_height),
							RandomNumberGenerator.GetInt32(_width), RandomNumberGenerator.GetInt32(_height));
				}
				// Splitting the width into length + 1 slots leaves room for the last glyph: width
				// 200 with 5 letters gives a step of about 33.3, and letters start at x = 16.7,
				// 50, 83.3, 116.7 and 150.
				float step = _text.Length == 0 ? 0 : (float)_width / (_text.Length + 1);
				for (int i = 0; i < _text.Length; i++)
				{
					// Saving and restoring the graphics state keeps each letter's translation and
					// rotation from adding onto the next letter's.
					var state = g.Save();
					g.TranslateTransform(step * (i + 0.5f), _height * 0.2f);
					// The upper bound is exclusive, so each letter is turned by a whole number of
					// degrees from -15 to 15.
					g.RotateTransform(RandomNumberGenerator.GetInt32(-15, 16));
					g.DrawString(_text[i].ToString(), font, Brushes.DarkSlateGray, 0, 0);
					g.Restore(state);
				}
			}
			Image?.Dispose();
			Image = bitmap;
		}
	}
}
