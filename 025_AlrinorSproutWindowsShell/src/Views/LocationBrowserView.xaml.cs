using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using Telerik.Windows.Controls;

namespace Alrinor.Sprout.Windows.Shell.Views;

/// <summary>
/// Represents a view for browsing locations.
/// </summary>
public class LocationBrowserView : UserControl, IComponentConnector
{
	internal Grid LayoutRoot;

	internal ListBox InventoryList;

	internal RadTreeView Browser;

	internal TextBox ProjectName;

	internal RadButton Confirm;

	internal RadButton Cancel;

	private bool _contentLoaded;

	/// <summary>
	/// Initializes a new instance of the LocationBrowserView class.
	/// </summary>
	public LocationBrowserView()
	{
		InitializeComponent();
	}

	[DebuggerNonUserCode]
	[GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
	public void InitializeComponent()
	{
		if (!_contentLoaded)
		{
			_contentLoaded = true;
			Uri resourceLocator = new Uri("/Alrinor.Sprout.Windows.Shell;component/Views/LocationBrowserView.xaml", UriKind.Relative);
			Application.LoadComponent(this, resourceLocator);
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
			LayoutRoot = (Grid)target;
			break;
		case 2:
			InventoryList = (ListBox)target;
			break;
		case 3:
			Browser = (RadTreeView)target;
			break;
		case 4:
			ProjectName = (TextBox)target;
			break;
		case 5:
			Confirm = (RadButton)target;
			break;
		case 6:
			Cancel = (RadButton)target;
			break;
		default:
			_contentLoaded = true;
			break;
		}
	}
}
