using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using Alrinor.Sprout.Windows.Components.Meshing.RibbonTab;

namespace Alrinor.Sprout.Windows.Components.Meshing.RibbonTab;

public class RibbonTabSurfacesGroupVolumesView : UserControl, IComponentConnector
{
	private bool _contentLoaded;

	[DebuggerNonUserCode]
	[GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
	public void InitializeComponent()
	{
		if (_contentLoaded)
		{
			return;
		}
		_contentLoaded = true;
		Uri resourceLocator = new Uri("/Alrinor.Sprout.Windows.Components.Meshing;component/ribbontab/ribbontabsurfacesgroupvolumesview.xaml", UriKind.Relative);
		Application.LoadComponent(this, resourceLocator);
	}

	public RibbonTabSurfacesGroupVolumesView()
	{
		InitializeComponent();
	}

	[DebuggerNonUserCode]
	[EditorBrowsable(EditorBrowsableState.Never)]
	[GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
	void IComponentConnector.Connect(int connectionId, object target)
	{
		_contentLoaded = true;
	}
}
