using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using Alrinor.Sprout.ComponentModel.Contracts;
using Alrinor.Sprout.Windows.Events;
using Telerik.Windows.Controls;

namespace Alrinor.Sprout.Windows.Shell.Views;

/// <summary>
/// Represents a custom view for managing docking layouts in a user interface.
/// </summary>
public class DockingView : UserControl, IComponentConnector
{
	private Dictionary<string, object> resetPanes;

	internal RadDocking DockingManager;

	internal RadPaneGroup documentHostGroup;

	internal RadPane Inspector;

	internal RadPane ImageGroupViewer;

	internal RadPane Navigator;

	internal RadPane PropertyGrid;

	internal RadPane CogoWindow;

	internal RadPane CopyFromCadSettingsWindow;

	internal RadPane ProjectCoordinatesWindow;

	internal RadPane VolumeWindow;

	internal RadPane ClipAndSaveWindow;

	internal RadPane ContourWindow;

	internal RadPane CreateObjectWindow;

	internal RadPane RenameToolWindow;

	internal RadPane ClipPointCloudWindow;

	internal RadPane ReduceScansWindow;

	private bool _contentLoaded;

	/// <summary>
	/// Initializes a new instance of the DockingView class.
	/// </summary>
	public DockingView()
	{
		resetPanes = new Dictionary<string, object>();
		InitializeComponent();
	}

	/// <summary>
	/// Raises the Initialized event. This method is invoked when the framework element has completed its initialization.
	/// </summary>
	/// <param name="e">The event data for the Initialized event.</param>
	protected override void OnInitialized(EventArgs e)
	{
		base.OnInitialized(e);
		WindowPersistence.Instance.Register(DockingManager, "MainWindow");
		DockPaneManagerProvider.Instance.RegisterDocking(DockingManager, "MainWindow");
		WindowPersistence.Instance.DockingLayoutLoaded += OnDockingLayoutLoaded;
		resetPanes["imageGroupViewer"] = ImageGroupViewer;
		resetPanes["propertyGrid"] = PropertyGrid;
		resetPanes["navigator"] = Navigator;
		resetPanes["inspector"] = Inspector;
		resetPanes["cogoWindow"] = CogoWindow;
		resetPanes["volumeWindow"] = VolumeWindow;
		resetPanes["contourWindow"] = ContourWindow;
		resetPanes["clipAndSaveWindow"] = ClipAndSaveWindow;
		resetPanes["copyFromCadSettingsWindow"] = CopyFromCadSettingsWindow;
		resetPanes["projectCoordinatesWindow"] = ProjectCoordinatesWindow;
		resetPanes["createObjectWindow"] = CreateObjectWindow;
		resetPanes["renameToolWindow"] = RenameToolWindow;
		resetPanes["clipPointCloudWindow"] = ClipPointCloudWindow;
		resetPanes["reduceScansWindow"] = ReduceScansWindow;
	}

	private void OnDockingElementLoaded(object sender, LayoutSerializationEventArgs e)
	{
		if (sender is RadDocking)
		{
			RadPane paneFromKey = e.AffectedElement as RadPane;
			if (paneFromKey != null)
			{
				DockPaneManagerProvider.Instance.RegisterPane(paneFromKey, e.AffectedElementSerializationTag, createConductor: false, !resetPanes.ContainsKey(e.AffectedElementSerializationTag));
			}
		}
	}

	private void OnDockingLayoutLoaded(object sender, DockingLayoutLoadedEventArgs e)
	{
		if (!string.IsNullOrEmpty(e.DockingKey) && !string.Equals(e.DockingKey, "MainWindow"))
		{
			return;
		}
		foreach (KeyValuePair<string, object> resetPane in resetPanes)
		{
			DockPaneManagerProvider.Instance.RegisterPane(resetPane.Value, resetPane.Key, createConductor: false, false);
		}
	}

	[DebuggerNonUserCode]
	[GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
	public void InitializeComponent()
	{
		if (!_contentLoaded)
		{
			_contentLoaded = true;
			Uri resourceLocater = new Uri("/Alrinor.Sprout.Windows.Shell;component/Views/DockingView.xaml", UriKind.Relative);
			Application.LoadComponent(this, resourceLocater);
		}
	}

	[DebuggerNonUserCode]
	[GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
	[EditorBrowsable(EditorBrowsableState.Never)]
	void IComponentConnector.Connect(int connectionId, object target)
	{
		switch (connectionId)
		{
		case 1:
			DockingManager = (RadDocking)target;
			DockingManager.ElementLoaded += OnDockingElementLoaded;
			break;
		case 2:
			documentHostGroup = (RadPaneGroup)target;
			break;
		case 3:
			Inspector = (RadPane)target;
			break;
		case 4:
			ImageGroupViewer = (RadPane)target;
			break;
		case 5:
			Navigator = (RadPane)target;
			break;
		case 6:
			PropertyGrid = (RadPane)target;
			break;
		case 7:
			CogoWindow = (RadPane)target;
			break;
		case 8:
			CopyFromCadSettingsWindow = (RadPane)target;
			break;
		case 9:
			ProjectCoordinatesWindow = (RadPane)target;
			break;
		case 10:
			VolumeWindow = (RadPane)target;
			break;
		case 11:
			ClipAndSaveWindow = (RadPane)target;
			break;
		case 12:
			ContourWindow = (RadPane)target;
			break;
		case 13:
			CreateObjectWindow = (RadPane)target;
			break;
		case 14:
			RenameToolWindow = (RadPane)target;
			break;
		case 15:
			ClipPointCloudWindow = (RadPane)target;
			break;
		case 16:
			ReduceScansWindow = (RadPane)target;
			break;
		default:
			_contentLoaded = true;
			break;
		}
	}
}
