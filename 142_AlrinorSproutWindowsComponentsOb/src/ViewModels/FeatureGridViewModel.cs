using System;

using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Extended;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Windows.Components.ViewModels;

namespace Alrinor.Sprout.Windows.Components.ObjectInspector.ViewModels
{
	/// <summary>
	/// I am a view model for a Feature in the Object inspector
	/// </summary>
	internal class FeatureGridViewModel : CodeInfoGridViewModel
	{
	}
}
