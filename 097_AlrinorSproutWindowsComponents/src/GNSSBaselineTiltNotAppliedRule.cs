/*
 * Exported validity rule for GNSSBaseline that warns when the baseline's target instrument setup
 * has attitude info but is not tilt compensated. It returns null when the baseline or setup is
 * missing, when tilt was applied, or when no attitude info exists.
 */
using Alrinor.Sprout.ComponentModel;
using Alrinor.Sprout.Core.Modularity;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.Properties;

namespace Alrinor.Sprout.Windows.Components
{
	[SproutExport(typeof(INotificationValidityRule))]
	public class GNSSBaselineTiltNotAppliedRule : INotificationValidityRule<GNSSBaseline>
	{
		public System.Type EntityType => typeof (GNSSBaseline);

		public string Key => "GNSSBaselineTiltNotAppliedRule";

		public Notification GetNotification(IDocumentContext context, Identifyable identifyable)
		{
			return this.GetNotification(context, (GNSSBaseline) identifyable);
		}

		public Notification GetNotification(IDocumentContext context, GNSSBaseline gnssBaseline)
		{
			if (gnssBaseline == null)
			{
				return null;
			}

			// The explicit cast throws if the target setup is not an IGNSSInstrumentSetup. A null
			// setup passes through.
			var gnssInstrumentSetup = (IGNSSInstrumentSetup) gnssBaseline.TargetGNSSInstrumentSetup();

			if (gnssInstrumentSetup == null)
			{
				return null;
			}
			
			if (gnssInstrumentSetup.IsTiltCompensated)
			{
				return null;
			}

			// Without attitude info there is no tilt to apply, so no warning is due.
			if (gnssInstrumentSetup.AttitudeInfo == null)
			{
				return null;
			}

			return new Notification(Properties.Resources.ToolTip_Tilt_Available_But_Not_Applied, NotificationKind.Warning);
		}
	}
}
