/*
 * Carries the path a navigation request targets; only the constructor sets NewPath.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

using Telerik.Windows.Controls;

namespace Alrinor.Sprout.Windows.Controls.Telerik
{
	public class NavigateToPathEventArgs : EventArgs
	{
		public NavigateToPathEventArgs(string newPath)
		{
			this.NewPath = newPath;
		}

		public string NewPath
		{
			get;
			private set;
		}
	}
}
