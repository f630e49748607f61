/*
 * Remembers each user's answers to task dialogs, keyed by message id. The answers live in an
 * in-memory dictionary and are persisted into a GenericSettings record stored under the
 * notifications key in the active session's local user inventory catalog.
 * TrySaveNotificationResult checks its input, updates the dictionary, then writes every cached
 * entry back through SaveNotificationSettings. ResetNotificationSettings deletes the stored record
 * and swaps in an empty dictionary. Each catalog access needs an active session and throws
 * ActiveSessionRequiredException without one.
 */
using Alrinor.Sprout.ComponentModel;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Windows.UserControls.TaskDialog;
using Alrinor.Sprout.Workspace;
using Alrinor.Sprout.Workspace.Session;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Alrinor.Sprout.Windows.Components.Notifications
{
    /// <summary>
    /// Provides notifications settings per user.
    /// </summary>
    public sealed class NotificationsSettingsProvider
    {
        /// <summary>
        /// Lazy&lt;T&gt; in its default mode builds only one instance, even when the first calls to
        /// Instance arrive on several threads at once.
        /// </summary>
        private static readonly Lazy<NotificationsSettingsProvider> InstanceField = 
            new Lazy<NotificationsSettingsProvider>(
                () => new NotificationsSettingsProvider());

        /// <summary>
        /// Reset swaps in a whole new Lazy, so the next access sees an empty dictionary and does
        /// not reload from the catalog.
        /// </summary>
        private Lazy<IDictionary<string, MessageDescriptor>> messageDescriptors;
        public static NotificationsSettingsProvider Instance => InstanceField.Value;

        /// <summary>
        /// Retrieves a previously stored notification result for a certain message id. 
        /// Returns <see cref="TaskDialogResult.None"/> if no settings for given message were stored.
        /// </summary>
        /// <param name="messageId"><see cref="string"/> key identifying the original message.</param>
        public TaskDialogResult GetNotificationResult(string messageId)
        {
            MessageDescriptor messageDescriptor;

            // An id that was never saved, or was cleared by a reset, yields TaskDialogResult.None.
            return messageDescriptors.Value.TryGetValue(messageId, out messageDescriptor) ?
                messageDescriptor.Result : TaskDialogResult.None;
        }

        /// <summary>
        /// Resets all notifications settings for the active user.
        /// </summary>
        public void ResetNotificationSettings()
        {
            var session = SessionManager.Instance.ActiveSession;
            if (session == null)
            {
                throw new ActiveSessionRequiredException();
            }

            // The removal runs inside a read-write unit, and the unit's scope ends when the using
            // block exits.
            using (var unit = ((Perspective<IInventoryCatalog>)session.LocalUserInventory).Catalog.BeginReadWrite())
            {
                unit.Remove(typeof(GenericSettings), ComponentConstants.NotificationsKey);
            }

            // The cache is replaced only after the removal, so if the catalog call throws, the old
            // cached answers are kept.
            messageDescriptors = new Lazy<IDictionary<string, MessageDescriptor>>(() => new Dictionary<string, MessageDescriptor>());
        }

        /// <summary>
        /// Tries to save notification result for current user based on <paramref name="result"/> argument and
        /// <paramref name="taskDialogParameters"/> argument if applicable. Returns true in case the notification result
        /// was saved or false otherwise.
        /// </summary>
        /// <param name="result">Notification result chosen by the user.</param>
        /// <param name="taskDialogParameters"><see cref="TaskDialogParameters"/> instance describing the message.
        /// </param>
        /// <returns>
        /// true in case the notification result was saved; false otherwise.
        /// </returns>
        public bool TrySaveNotificationResult(TaskDialogResult result, TaskDialogParameters taskDialogParameters)
        {
            // This check runs before the null check, so a None result with null parameters returns
            // false instead of throwing.
            if (result == TaskDialogResult.None)
            {
                return false;
            }

            if (taskDialogParameters == null)
            {
                throw new ArgumentNullException(nameof(taskDialogParameters));
            }

            if (string.IsNullOrEmpty(taskDialogParameters.MessageId))
            {
                return false;
            }

            // A default Kind counts as unspecified, and the answer is not stored.
            if (taskDialogParameters.Kind == default(TaskDialogKind))
            {
                return false;
            }

            // Only dialogs with Reminder set are remembered; for the others this returns false and
            // storage is not touched.
            if (taskDialogParameters.Reminder)
            {
                // A later answer for the same id overwrites the earlier one. The whole dictionary
                // is then saved, not just this entry.
                messageDescriptors.Value.AddOrUpdate(taskDialogParameters.MessageId,
                                                    CreateMessageDescriptor(result, taskDialogParameters));

                SaveNotificationSettings(messageDescriptors.Value);

                return true;
            }

            return false;
        }

        /// <summary>
        /// The parameter is typed as object and cast on each use, so passing anything other than
        /// TaskDialogParameters throws InvalidCastException; the dialog title becomes the
        /// description.
        /// </summary>
        private static MessageDescriptor CreateMessageDescriptor(TaskDialogResult result, object taskDialogParameters)
        {
            return new MessageDescriptor
                       {
                           Id = ((TaskDialogParameters)taskDialogParameters).MessageId, 
                           Result = result,
                           Kind = ((TaskDialogParameters)taskDialogParameters).Kind,
                           Description = ((TaskDialogParameters)taskDialogParameters).Title
                       };
        }

        private IDictionary<string, T> GetNotificationSettings<T>()
        {
            var session = SessionManager.Instance.ActiveSession;
            if (session == null)
            {
                throw new ActiveSessionRequiredException();
            }

            using (var unit = ((Perspective<IInventoryCatalog>)session.LocalUserInventory).Catalog.BeginRead())
            {
                var generalSettings = unit.Get<GenericSettings, string>(ComponentConstants.NotificationsKey);
                // Only values whose runtime type is exactly T are kept, so subclasses of T are
                // dropped. A missing record or null Properties gives an empty dictionary.
                return generalSettings != null && generalSettings.Properties != null
                        ? generalSettings.Properties.Where(x => x.Value.GetType() == typeof(T)).ToDictionary(x => x.Key, x => (T)x.Value)
                        : new Dictionary<string, T>();
            }
        }

        private void SaveNotificationSettings<T>(IDictionary<string, T> settings)
        {
            var session = SessionManager.Instance.ActiveSession;
            if (session == null)
            {
                throw new ActiveSessionRequiredException();
            }

            using (var unit = ((Perspective<IInventoryCatalog>)session.LocalUserInventory).Catalog.BeginReadWrite())
            {
                // Put receives true when an existing record was found and false when the record
                // was created here.
                var isNew = false;

                var generalSettings = unit.Get<GenericSettings, string>(ComponentConstants.NotificationsKey);
                if (generalSettings == null)
                {
                    isNew = true;
                    generalSettings = new GenericSettings(ComponentConstants.NotificationsKey)
                    {
                        Properties = new Dictionary<string, object>()
                    };
                }

                // This is a merge: keys in settings overwrite matching properties, and properties
                // not in settings stay as they were.
                foreach (var setting in settings)
                {
                    generalSettings.Properties.AddOrUpdate(setting.Key, setting.Value);
                }
                
                unit.Put(generalSettings, !isNew);
            }
        }
    }
}
