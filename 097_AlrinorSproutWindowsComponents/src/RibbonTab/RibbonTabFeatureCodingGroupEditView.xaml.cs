/*
 * Declares a WPF UserControl whose parameterless constructor performs no setup.
 */
using System.Windows.Controls;

namespace Alrinor.Sprout.Windows.Components.RibbonTab
{
	public class RibbonTabFeatureCodingGroupEditView : UserControl
	{
		public RibbonTabFeatureCodingGroupEditView()
		{
		}
	}
}
