/*
 * Exported validity rule for TechnicalPoint that returns a warning notification when an averaged
 * point exceeds its averaging limit. It returns null in every other case.
 */
using Alrinor.Sprout.ComponentModel;
using Alrinor.Sprout.Core.Modularity;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.Properties;

namespace Alrinor.Sprout.Windows.Components
{
	[SproutExport(typeof(INotificationValidityRule))]
	public class AveragePointOutOfToleranceRule : INotificationValidityRule<TechnicalPoint>
	{
		public System.Type EntityType => typeof (TechnicalPoint);

		public string Key => "AveragePointOutOfToleranceRule";

		public Notification GetNotification(IDocumentContext context, Identifyable identifyable)
		{
			// The cast lets null through but throws InvalidCastException for any other
			// Identifyable type.
			return this.GetNotification(context, (TechnicalPoint)identifyable);
		}

		public Notification GetNotification(IDocumentContext context, TechnicalPoint identifyable)
		{
			if (identifyable == null)
			{
				return null;
			}

			// The limit is checked only for averaged points.
			if (!identifyable.IsAveraged())
			{
				return null;
			}

			if (identifyable.IsAveragingLimitExceeded())
			{
				return new Notification(Properties.Resources.AveragePointOutOfToleranceRule_GetNotification_The_averaging_limit_is_exceeded, NotificationKind.Warning);
			}
			
			return null;
		}
	}
}
