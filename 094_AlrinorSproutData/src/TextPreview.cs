/*
 * A preview whose kind is always Text, and which returns the same string through both Data and
 * Text.
 */
using System;

using Alrinor.Sprout.Core;

namespace Alrinor.Sprout.Data
{
	[Serializable]
	public sealed class TextPreview : Preview
	{
		private readonly string _text;

		public TextPreview(string text)
			: base(PreviewType.Text)
		{
			_text = text;
		}

		/// <summary>
		/// Returns the string through the base class's object-typed accessor, so callers can read
		/// it without knowing the subclass.
		/// </summary>
		public override object Data
		{
			get
			{
				return _text;
			}
		}

		public string Text
		{
			get
			{
				return _text;
			}
		}
	}
}
