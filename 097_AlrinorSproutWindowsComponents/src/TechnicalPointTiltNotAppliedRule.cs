/*
 * Exported validity rule for TechnicalPoint that warns when a GNSS-measured point has attitude
 * info in the document's perspective but is not tilt compensated. Null points, points not measured
 * by GNSS, points without attitude info and compensated points all yield null.
 */
using Alrinor.Sprout.ComponentModel;
using Alrinor.Sprout.Core.Modularity;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Extended;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.Properties;

namespace Alrinor.Sprout.Windows.Components
{
	[SproutExport(typeof(INotificationValidityRule))]
	public class TechnicalPointTiltNotAppliedRule : INotificationValidityRule<TechnicalPoint>
	{
		public System.Type EntityType => typeof (TechnicalPoint);

		public string Key => "TechnicalPointTiltNotAppliedRule";

		public Notification GetNotification(IDocumentContext context, Identifyable identifyable)
		{
			return this.GetNotification(context, (TechnicalPoint)identifyable);
		}

		public Notification GetNotification(IDocumentContext context, TechnicalPoint technicalPoint)
		{
			if (technicalPoint == null)
			{
				return null;
			}

			if (!technicalPoint.IsGnssMeasured())
			{
				return null;
			}

			// Attitude info is read through the document's perspective, so context must be
			// non-null once this line is reached.
			var extendedTechnicalPoint = new ExtendedTechnicalPoint(technicalPoint, context.Perspective);

			if (extendedTechnicalPoint.GnssAttitudeInfo == null)
			{
				return null;
			}

			// This is reached only when attitude info exists, so a point that is not compensated
			// here means tilt was available but not applied.
			if (technicalPoint.IsTiltCompensated())
			{
				return null;
			}

			return new Notification(Properties.Resources.ToolTip_Tilt_Available_But_Not_Applied, NotificationKind.Warning);
		}
	}
}
