using System;
using Alrinor.Sprout.ComponentModel;
using Alrinor.Sprout.Core.Modularity;
using Alrinor.Sprout.Dom.Imaging.Applications;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.Properties;

namespace Alrinor.Sprout.Windows.Components
{
    /// <summary>
    /// Notification rule for failed mvs jobs
    /// </summary>
    [SproutExport(typeof(INotificationValidityRule))]
    public class MvsProcessingResultFailedResultRule : INotificationValidityRule<MvsProcessingResult>
    {
        #region Implementation of INotificationValidityRule

        /// <summary>
        /// Gets type of entity supported by this rule (default is <see cref="Identifyable"/>).
        /// </summary>
        public Type EntityType
        {
            get
            {
                return typeof(MvsProcessingResult);
            }
        }

        /// <summary>
        /// Gets the key of this rule.
        /// </summary>
        public string Key
        {
            get
            {
                return nameof(MvsProcessingResultFailedResultRule);
            }
        }

        /// <summary>
        /// Gets notification for given <paramref name="identifyable" />
        /// or <c>null</c> if the created entity is valid.
        /// </summary>
        public Notification GetNotification(IDocumentContext context, Identifyable identifyable)
        {
            // The cast throws InvalidCastException for any other entity type, while null passes
            // through and yields no notification.
            return GetNotification(context, (MvsProcessingResult) identifyable);
        }
        /// <inheritdoc />
        public Notification GetNotification(IDocumentContext context, MvsProcessingResult mvsProcessingResult)
        {
            // No notification when the result or its statistics are null, or when the aggregated
            // tasks share any flag with this result's task. For example, aggregated flags A|B and
            // task B give no notice, but aggregated A and task B give a critical one. A task of
            // Undefined always raises it once statistics exist, since the AND is then Undefined.
            return mvsProcessingResult?.Statistics == null
                   || (mvsProcessingResult.Statistics.AggregatedProcessingTasks & mvsProcessingResult.ProcessingTask)
                   != MvsProcessingTask.Undefined
                ? null
                : new Notification(
                    string.Format(
                        Properties.Resources.NotificationCenter_MvsProcessingResultFailedResultRule_Message,
                        EnumTranslationProvider.GetFlagsTranslation(mvsProcessingResult.ProcessingTask)),
                    NotificationKind.Error);
        }
        #endregion
    }
}
