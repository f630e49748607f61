/*
 * Code-behind for a view that subscribes itself to the session's event aggregator once WPF raises
 * Initialized. It then clears the search bar text whenever a project-deactivated message reaches
 * Listen.
 */
using System.Windows;

using Alrinor.Sprout.Utility.Events;
using Alrinor.Sprout.Workspace.Project;
using Alrinor.Sprout.Workspace.Session;

namespace Alrinor.Sprout.Windows.Components.ObjectInspector.Views
{
	public partial class ObjectInspectorView : IWeakEventListener<ProjectDeactivatedEventArgs>
	{
		public ObjectInspectorView()
		{
			InitializeComponent();
			Initialized += OnInitialized;
		}

		public void Listen(object sender, ProjectDeactivatedEventArgs message)
		{
			SearchBar.Text = string.Empty;
		}

		private void OnInitialized(object sender, System.EventArgs eventArgs)
		{
			// Subscription happens only on Initialized, not in the constructor, so the view is
			// registered once per initialization.
			SessionManager.Instance.EventAggregator.Subscribe(this);
		}
	}
}
