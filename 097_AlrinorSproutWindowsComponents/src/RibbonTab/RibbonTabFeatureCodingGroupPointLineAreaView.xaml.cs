/*
 * Declares a WPF UserControl whose parameterless constructor performs no setup at all.
 */
using System.Windows.Controls;

namespace Alrinor.Sprout.Windows.Components.RibbonTab
{
	public class RibbonTabFeatureCodingGroupPointLineAreaView : UserControl
	{
		public RibbonTabFeatureCodingGroupPointLineAreaView()
		{
		}
	}
}
