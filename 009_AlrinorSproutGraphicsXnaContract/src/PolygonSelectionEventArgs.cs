/*
 * Describes one step of a polygon selection on a WPF element: either a point at Position, with or
 * without Append, or the signal that the selection is complete. IsComplete tells the two kinds
 * apart, since a completion instance carries no point.
 */
using System;
using System.Windows;

namespace Alrinor.Sprout.Graphics.Xna.Contracts
{
	public sealed class PolygonSelectionEventArgs : EventArgs
	{
		private readonly bool append;

		private readonly bool isComplete;

		private readonly Point position;

		private readonly FrameworkElement source;

		public bool Append
		{
			get
			{
				return append;
			}
		}

		public bool IsComplete
		{
			get
			{
				return isComplete;
			}
		}

		public Point Position
		{
			get
			{
				return position;
			}
		}

		public FrameworkElement Source
		{
			get
			{
				return source;
			}
		}

		/// <summary>
		/// Append defaults to true when it is not given.
		/// </summary>
		public PolygonSelectionEventArgs(Point position, FrameworkElement source)
			: this(position, true, source)
		{
		}

		public PolygonSelectionEventArgs(Point position, bool append, FrameworkElement source)
		{
			this.position = position;
			this.source = source;
			this.append = append;
		}

		/// <summary>
		/// Completion instance: Position stays at the default (0,0) and Append at false.
		/// </summary>
		public PolygonSelectionEventArgs(FrameworkElement source)
		{
			this.source = source;
			isComplete = true;
		}
	}
}
