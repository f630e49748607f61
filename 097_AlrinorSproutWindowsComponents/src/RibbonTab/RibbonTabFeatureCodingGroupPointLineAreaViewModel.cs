/*
 * Declares an empty RibbonGroupViewModel subclass, exported as RibbonGroupViewModel and tagged for
 * the FeatureCoding tab.
 */
using System.ComponentModel.Composition;
using Alrinor.Sprout.Core.Modularity;

namespace Alrinor.Sprout.Windows.Components.RibbonTab
{
	[SproutExportAttribute(typeof(RibbonGroupViewModel))]
	[RibbonGroupPositionAttribute(TabName = "FeatureCoding", GroupPosition = 10)]
	public class RibbonTabFeatureCodingGroupPointLineAreaViewModel : RibbonGroupViewModel
	{
		internal const string Identifier = "PointLineArea";

		[ImportingConstructor]
		public RibbonTabFeatureCodingGroupPointLineAreaViewModel()
		{
		}
	}
}
