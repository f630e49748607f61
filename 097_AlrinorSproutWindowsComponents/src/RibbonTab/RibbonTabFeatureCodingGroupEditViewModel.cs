/*
 * Declares an empty RibbonGroupViewModel subclass, exported as RibbonGroupViewModel and tagged for
 * the FeatureCoding tab.
 */
using System.ComponentModel.Composition;
using Alrinor.Sprout.Core.Modularity;

namespace Alrinor.Sprout.Windows.Components.RibbonTab
{
	/// <summary>
	/// Group position 20 is higher than the 10 given to the PointLineArea group on this tab.
	/// </summary>
	[RibbonGroupPositionAttribute(TabName = "FeatureCoding", GroupPosition = 20)]
	[SproutExportAttribute(typeof(RibbonGroupViewModel))]
	public class RibbonTabFeatureCodingGroupEditViewModel : RibbonGroupViewModel
	{
		internal const string Identifier = "Edit";

		[ImportingConstructor]
		public RibbonTabFeatureCodingGroupEditViewModel()
		{
		}
	}
}
