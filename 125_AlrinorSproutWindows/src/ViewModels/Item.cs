/*
 * Wraps a value for display. An Int32 is labelled from the unit precision table, falling back to
 * its plain text; any other value is labelled by a resource string looked up by its text and type.
 * That label also serves as the default tooltip.
 */
using System;
using System.Globalization;
using Caliburn.Micro;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Windows.ViewModels
{
	public class Item<T> : PropertyChangedBase
	{
		#region Constructor

		public Item(T value)
		{
			this.Value = value;
		}

		#endregion

		#region Properties

		private string displayName;
		public string DisplayName
		{
			get
			{
				if (this.Value is Int32)
				{
					// The cast goes through object because a generic T cannot be cast straight to
					// Int32.
					int precision = (Int32)(object)this.Value;
					if (!UnitViewModel.Precisions.ContainsKey(precision))
						return Value.ToString();
					return UnitViewModel.Precisions[precision];
				}
				// Only this resource lookup is cached; Int32 labels are worked out again on every
				// read.
				return displayName ?? (displayName = ResourceProvider.GetResourceStringByType(this.Value.ToString(), typeof(T)));
			}
		}

		public string Name
		{
			get { return this.Value.ToString(); }
		}

		private string tooltip;
		public string ToolTip
		{
			get
			{
				// A null or empty tooltip falls back to DisplayName, so setting empty text never
				// clears it.
				if (String.IsNullOrEmpty(tooltip))
					tooltip = this.DisplayName;
				return tooltip;
			}
			set
			{
				if (String.Equals(tooltip, value))
					return;
				tooltip = value;
				NotifyOfPropertyChange(() => ToolTip);
			}
		}

		private T type2;
		public T Type2
		{
			get { return type2; }
			private set { type2 = value; }
		}

		private T value;
		public T Value
		{
			get { return value; }
			private set { this.value = value; }
		}

		#endregion

		#region Methods

		#region Overrides

		public override string ToString()
		{
			return String.Format(CultureInfo.InvariantCulture, "{0}-{1}", Name, base.ToString());
		}

		#endregion

		#endregion
	}
}
