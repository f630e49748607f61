/*
 * Abstract serializable base for previews: the subclass constructor fixes the kind, and the
 * subclass supplies the payload through Data.
 */
using System;

using Alrinor.Sprout.Core;

namespace Alrinor.Sprout.Data
{
	[Serializable]
	public abstract class Preview
	{
		private readonly PreviewType _previewType;

		/// <summary>
		/// The payload's type follows PreviewType; TextPreview, for example, returns its string
		/// here.
		/// </summary>
		public abstract object Data
		{
			get;
		}

		public PreviewType PreviewType
		{
			get
			{
				return _previewType;
			}
		}

		protected Preview(PreviewType previewType)
		{
			_previewType = previewType;
		}
	}
}
