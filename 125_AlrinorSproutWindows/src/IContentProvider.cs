/*
 * Exposes a piece of WPF content as a UI element together with its name.
 */
using System.Windows;
using Alrinor.Sprout.Utility.Events;
using Alrinor.Sprout.Windows.Events;

namespace Alrinor.Sprout.Windows
{
	public interface IContentProvider
	{
		UIElement Content
		{
			get;
		}

		string Name
		{
			get;
		}
	}
}
