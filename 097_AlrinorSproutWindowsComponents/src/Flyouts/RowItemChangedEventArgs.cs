/*
 * Carries the index of a changed row, which the matrix uses to locate it.
 */
namespace Alrinor.Sprout.Windows.Components.Flyouts
{
	using System;

	public class RowItemChangedEventArgs : EventArgs
	{
		private readonly int index;

		public RowItemChangedEventArgs(int index)
		{
			this.index = index;
		}

		public int Index
		{
			get { return index; }
		}
	}
}
