using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using Alrinor.Sprout.Windows.Components.Meshing.Flyouts.Views;

namespace Alrinor.Sprout.Windows.Components.Meshing.Flyouts.Views;

public class ComparisonMapHistogramFlyoutView : UserControl, IComponentConnector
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
		Uri resourceLocator = new Uri("/Alrinor.Sprout.Windows.Components.Meshing;component/components/meshing/flyouts/views/comparisonmaphistogramflyoutview.xaml", UriKind.Relative);
		Application.LoadComponent(this, resourceLocator);
	}

	public ComparisonMapHistogramFlyoutView()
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

	[GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
	[DebuggerNonUserCode]
	internal Delegate _CreateDelegate(Type delegateType, string handler)
	{
		return Delegate.CreateDelegate(delegateType, this, handler);
	}
}
