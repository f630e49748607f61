/*
 * Describes a rectangular selection on a WPF element, either as a rectangle in progress or as the
 * signal that the selection has finished. Both setters are private, so the values are fixed once
 * the instance is constructed.
 */
using System;
using System.Windows;

namespace Alrinor.Sprout.Graphics.Xna.Contracts
{
	public sealed class RectangularSelectionEventArgs : EventArgs
	{
		private bool isComplete;

		private Rect rectangle;

		private readonly FrameworkElement source;

		public bool IsComplete
		{
			get
			{
				return isComplete;
			}
			private set
			{
				isComplete = value;
			}
		}

		public Rect Rectangle
		{
			get
			{
				return rectangle;
			}
			private set
			{
				rectangle = value;
			}
		}

		public FrameworkElement Source
		{
			get
			{
				return source;
			}
		}

		public RectangularSelectionEventArgs(Rect rectangle, FrameworkElement source)
		{
			Rectangle = rectangle;
			this.source = source;
		}

		/// <summary>
		/// Completion instance: Rectangle keeps the all-zero default Rect and IsComplete is true.
		/// </summary>
		public RectangularSelectionEventArgs(FrameworkElement source)
		{
			this.source = source;
			IsComplete = true;
		}
	}
}
