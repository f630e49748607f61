/*
 * Holds one entry of the feature color selector as a Caliburn.Micro bindable object: a color,
 * optional text and two flags. Each setter returns early on an unchanged value and otherwise
 * raises a change notification. A Text change also notifies HasText, because HasText is computed
 * from the text.
 */
using System.Diagnostics.CodeAnalysis;
using System.Windows.Media;
using Caliburn.Micro;
using Color = Alrinor.Sprout.Media.Color;

namespace Alrinor.Sprout.Windows.UserControls
{
	/// <summary>
	///   Represents item of <see cref="FeatureColorSelector" />.
	/// </summary>
	public partial class FeatureColorSelectorItem : PropertyChangedBase
	{
		#region Fields

		private Color mColor;
		private string mText;
		private bool mIsCustom;
		private bool mIsPredefined;

		#endregion

		#region Properties

		public Color Color
		{
			get { return mColor; }
			set
			{
				if ( mColor == value )
					return;

				mColor = value;
				NotifyOfPropertyChange( () => Color );
			}
		}

		public string Text
		{
			get { return mText; }
			set
			{
				if ( mText == value )
					return;

				mText = value;
				NotifyOfPropertyChange( () => Text );
				NotifyOfPropertyChange( () => HasText );
			}
		}

		public bool IsCustom
		{
			get { return mIsCustom; }
			set
			{
				if ( mIsCustom == value )
					return;

				mIsCustom = value;
				NotifyOfPropertyChange( () => IsCustom );
			}
		}

		public bool IsPredefined
		{
			get { return mIsPredefined; }
			set
			{
				if ( mIsPredefined == value )
					return;

				mIsPredefined = value;
				NotifyOfPropertyChange( () => IsPredefined );
			}
		}

		/// <summary>
		/// Only null counts as no text, so an empty string still reports true;
		/// FeatureColorTemplateSelector uses this to pick the text-and-color template.
		/// </summary>
		public bool HasText => mText != null;

		#endregion
	}
}
