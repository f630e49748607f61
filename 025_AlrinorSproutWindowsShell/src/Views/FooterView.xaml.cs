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
/// FooterView represents a custom view component for displaying footer information in a user control.
/// Implements IComponentConnector to connect its named elements.
/// </summary>
public class FooterView : UserControl, IComponentConnector
{
	internal RadComboBox LinearUnitComboBox;

	internal RadComboBox AngularUnitComboBox;

	internal RadToggleButton navigatorButton;

	internal RadToggleButton inspectorButton;

	internal RadToggleButton propertyGridButton;

	internal RadToggleButton layerManagerButton;

	internal RadToggleButton bimManagerButton;

	internal RadToggleButton walkthroughCreatorButton;

	private bool _contentLoaded;

	/// <summary>
	/// Initializes a new instance of the FooterView class.
	/// </summary>
	public FooterView()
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
			Uri resourceLocater = new Uri("/Alrinor.Sprout.Windows.Shell;component/Views/FooterView.xaml", UriKind.Relative);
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
			LinearUnitComboBox = (RadComboBox)target;
			break;
		case 2:
			AngularUnitComboBox = (RadComboBox)target;
			break;
		case 3:
			navigatorButton = (RadToggleButton)target;
			break;
		case 4:
			inspectorButton = (RadToggleButton)target;
			break;
		case 5:
			propertyGridButton = (RadToggleButton)target;
			break;
		case 6:
			layerManagerButton = (RadToggleButton)target;
			break;
		case 7:
			bimManagerButton = (RadToggleButton)target;
			break;
		case 8:
			walkthroughCreatorButton = (RadToggleButton)target;
			break;
		default:
			_contentLoaded = true;
			break;
		}
	}
}
