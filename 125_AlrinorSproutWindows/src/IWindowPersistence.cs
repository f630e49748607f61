/*
 * Saves and loads Telerik RadDocking layouts under string keys. A docking control is registered
 * with a key, a default layout configuration can be loaded, and an event reports when a docking
 * layout has loaded.
 */
using System;
using Alrinor.Sprout.Windows.Events;
using Telerik.Windows.Controls;

namespace Alrinor.Sprout.Windows
{
	public interface IWindowPersistence
	{
		event EventHandler<DockingLayoutLoadedEventArgs> DockingLayoutLoaded;

		void LoadDefaultLayoutConfiguration();

		void LoadDockingLayout(string key);

		void Register(RadDocking docking, string key);

		void SaveDockingLayout(string key);
	}
}
