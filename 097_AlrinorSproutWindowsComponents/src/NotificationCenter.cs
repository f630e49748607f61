namespace Alrinor.Sprout.Windows.Components
{
    using Caliburn.Micro;
    using Alrinor.Sprout.Core.Modularity;
    using Alrinor.Sprout.Extensions;
    using Alrinor.Sprout.Interactivity;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Windows.Components.Contracts;
    using Alrinor.Sprout.Windows.Components.ViewModels;
    using Alrinor.Sprout.Windows.ViewModels;
    using System;
    using System.Collections.Concurrent;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading.Tasks;
    using Telerik.Windows.Controls;
    using Alrinor.Sprout.ComponentModel.ViewModels;
    using Alrinor.Sprout.ComponentModel;
    using Notification = Alrinor.Sprout.Windows.Notification;
    using NotificationKind = Alrinor.Sprout.Windows.NotificationKind;
    using Alrinor.Sprout.Workspace.Project;

    /// <summary>
    /// Notification center singleton which can be used to execute validation rules.
    /// </summary>
    public sealed class NotificationCenter : 
        IHandle<ModelChangedEventArgs>, 
        IHandle<ModelClearingEventArgs>,
        IHandle<ModelClearedEventArgs>,
        IHandle<ProjectDeactivatedEventArgs>
    {
        #region static fields

        /// <summary>
        /// The notification center single instance
        /// </summary>
        private static readonly Lazy<NotificationCenter> InstanceField = new Lazy<NotificationCenter>(() => new NotificationCenter()); 

        #endregion

        #region dynamic fields

        /// <summary>
        /// The results indexed by owner identifier (this must not be empty or null)
        /// </summary>
        private readonly ConcurrentDictionary<string, List<Notification>> results;

        /// <summary>
        /// The rules which have been found during application startup. The key is the key of the rule.
        /// </summary>
        private readonly Dictionary<string, INotificationValidityRule> rules;

        /// <summary>
        /// The rules grouped by the entity type they are defined for.
        /// </summary>
        private readonly Dictionary<Type, List<INotificationValidityRule>> rulesByDefinedTypes;

        /// <summary>
        /// The rules related to the requested type. This is a list containing all rules which are applicable to the requested type.
        /// </summary>
        private readonly ConcurrentDictionary<Type, List<INotificationValidityRule>> rulesByType; 

        #endregion

        #region construction

        /// <summary>
        /// Default ctor of validation center
        /// </summary>
        private NotificationCenter()
        {
            this.results = new ConcurrentDictionary<string, List<Notification>>();
            // The subscription happens during lazy creation of the singleton, so model and project
            // events are only handled after Instance is first read.
            ServiceProvider.Current.GetExport<IEventAggregator>().Value.Subscribe(this);
            var exports = ServiceProvider.Current.GetExports<INotificationValidityRule>();
            // ToDictionary throws on two exported rules sharing the same Key, so construction of
            // the singleton fails.
            this.rules = exports.ToDictionary(r => r.Value.Key, r => r.Value);
            this.rulesByDefinedTypes = new Dictionary<Type, List<INotificationValidityRule>>();
            foreach (var rule in this.rules.Values)
            {
                // Rules are grouped under their declared EntityType. Several rules may share one
                // type.
                this.rulesByDefinedTypes.GetOrAdd(rule.EntityType, type => new List<INotificationValidityRule>()).Add(rule);
            }

            this.rulesByType = new ConcurrentDictionary<Type, List<INotificationValidityRule>>();
        }

        #endregion

        #region properties

        /// <summary>
        /// Gets the instance.
        /// </summary>
        /// <value>
        /// The instance.
        /// </value>
        public static NotificationCenter Instance
        {
            // Lazy<T> defaults to thread-safe initialisation, so concurrent first access creates a
            // single instance.
            get { return InstanceField.Value; }
        } 

        #endregion

        #region interfaces
        /// <summary>
        /// Handles the specified message.
        /// </summary>
        /// <param name="message">The message.</param>
        public void Handle(ModelChangedEventArgs message)
        {
            // Only cached results are dropped. The rule caches stay valid because the rule set is
            // fixed at construction.
            this.results.Clear();
        }

        /// <summary>
        /// Handles the specified message.
        /// </summary>
        /// <param name="message">The message.</param>
        public void Handle(ModelClearingEventArgs message)
        {
            this.results.Clear();
        }

        /// <summary>
        /// Handles the specified message.
        /// </summary>
        /// <param name="message">The message.</param>
        public void Handle(ModelClearedEventArgs message)
        {
            this.results.Clear();
        }

        /// <summary>
        /// Handles the specified message.
        /// </summary>
        /// <param name="message">The message.</param>
        public void Handle(ProjectDeactivatedEventArgs message)
        {
            // Results are keyed by item id alone, so they must not survive into another project.
            this.results.Clear();
        }
        #endregion

        #region publics


        /// <summary>
        /// Gets the resulting imageKey which should be visialized. If no further validation notification is added to the returned <paramref name="overlay"/> parameter, <paramref name="imageKey"/> remains unchanged.
        /// </summary>
        /// <param name="imageKey">The image key.</param>
        /// <param name="overlay">The overlay.</param>
        /// <returns>The supended string.</returns>
        public static string AddOverlay(string imageKey,  string overlay)
        {
            if (string.IsNullOrEmpty(imageKey))
            {
                // An empty or null key becomes just the overlay, without a leading delimiter.
                return overlay;
            }

            // Contains is a substring test, so an overlay already present anywhere in the key is
            // not appended again. For example, key "Folder" plus overlay "Err" gives "Folder|Err",
            // and adding "Err" again returns "Folder|Err" unchanged.
            return imageKey.Contains(overlay) ? imageKey : $"{imageKey}|{overlay}";
        }

        /// <summary>
        /// Removes all validation overlays.
        /// </summary>
        /// <param name="imageKey">If <c>null</c> or empty or without overlay, it is returned unchanged. Otherwise the validation states are removed from the passed <paramref name="imageKey"/></param>
        /// <returns>The passed imageKey if it contains no overlay, otherwise the resulting imageKey containing NO validation overlay.</returns>
        public static string RemoveOverlays(string imageKey)
        {
            if (!HasOverlay(imageKey))
            {
                return imageKey;
            }

            // The key is split on '|' and rejoined with OverlayDelimeter. List.Remove drops only
            // the first occurrence of each overlay.
            var currentImages = imageKey.Split('|').ToList();
            currentImages.Remove(SproutCommands.ValidationOverlayImageKey);
            currentImages.Remove(SproutCommands.ConflictsOverlayImageKey);
            return string.Join(SproutCommands.OverlayDelimeter, currentImages);
        }

        /// <summary>
        /// Replaces all existing overlaies with the passed one.
        /// </summary>
        /// <param name="imageKey">The image key.</param>
        /// <param name="overlay">The overlay.</param>
        /// <returns></returns>
        public static string SetOverlay(string imageKey, string overlay)
        {
            // For example, "Folder|Err" with overlay "Conf" becomes "Folder|Conf". Any other
            // non-overlay parts keep their order.
            return AddOverlay( RemoveOverlays(imageKey), overlay);
        }

        public void CheckRulesAndUpdateImageKey(IDocumentContext context, NodeViewModel node)
        {
            // The whole tree walk runs on a background task, so the caller returns at once. Inside
            // the walk each node is checked synchronously, so a node's children are finished
            // before the node's own overlay is decided.
            Task.Factory.StartNew(() => this.CheckRulesAndUpdateImageKeyInternal(context, node));
        }

        /// <summary>
        /// Checks the rules and updates image key and tool tip. Operation is done asynchronously.
        /// </summary>
        /// <param name="context">The context.</param>
        /// <param name="vm">The view model.</param>
        /// <param name="identifyable">The identifyable.</param>
        public void CheckRulesAndUpdateImageKey(IDocumentContext context, BaseViewModel vm, Identifyable identifyable)
        {
            this.CheckRulesAndUpdateImageKey(context, vm, identifyable, true);
        }

        /// <summary>
        /// Gets the images which should be visualized.
        /// </summary>
        /// <param name="documentContext">The document context.</param>
        /// <param name="identifyable">The identifyable.</param>
        /// <param name="existingImageKey">The existing image key.</param>
        /// <returns>The new image key</returns>
        /// <exception cref="ArgumentNullException"></exception>
        public string GetOverlayedImageKey(IDocumentContext documentContext, Identifyable identifyable, string existingImageKey)
        {

            if (documentContext == null)
            {
                throw new ArgumentNullException("documentContext");
            }

            if (identifyable == null)
            {
                throw new ArgumentNullException("identifyable");
            }

            if (existingImageKey == null)
            {
                // The key must be non-null even when the item has no notifications, because
                // RemoveOverlays and Contains operate on it.
                throw new ArgumentNullException("existingImageKey");
            }

            IList<Notification> notifications;
            if (this.TryGetNotifications(documentContext, identifyable, out notifications))
            {
                return this.GetUpdatedImageKey(existingImageKey, notifications);
            }

            // No notifications for the item means any stale overlay on the existing key is
            // removed.
            return RemoveOverlays(existingImageKey);
        }

        /// <summary>
        /// Tries to get the notifications.
        /// </summary>
        /// <param name="context">The context.</param>
        /// <param name="identifyable">The f.</param>
        /// <param name="notifications">The notifications.</param>
        /// <returns>If notifications are available, returns true. Otherwise <c>false</c></returns>
        public bool TryGetNotifications(IDocumentContext context, Identifyable identifyable, out IList<Notification> notifications)
        {
            notifications = this.GetNotifications(context, identifyable)?.ToList();
            // A null result from GetNotifications yields false, with notifications set to null.
            return notifications?.Count > 0;
        }

        #endregion

        #region privates

        /// <summary>
        /// Checks the validation rules and return the results as notifications.
        /// </summary>
        /// <param name="context">The context.</param>
        /// <param name="validationRules">The validation rules.</param>
        /// <param name="identifyable">The f.</param>
        /// <returns>The resulting notifications</returns>
        private static List<Notification> CheckRules(object context, List<INotificationValidityRule> validationRules, object identifyable)
        {
            var documentContext = (IDocumentContext)context;
            var item = (Identifyable)identifyable;
            // Rules returning null mean "no notification" and are filtered out. An item with no
            // findings caches an empty list, which still counts as validated.
            return validationRules.Select(r => r.GetNotification(documentContext, item)).WhereNotNull().ToList();
        }

        /// <summary>
        /// Determines whether the image key contains a validation or conflicts overlay.
        /// </summary>
        /// <param name="imageKey">The image key.</param>
        /// <returns>
        ///   <c>true</c> if the image key contains an overlay; otherwise, <c>false</c>.
        /// </returns>
        private static bool HasOverlay(object imageKey)
        {
            // The cast means a non-string argument throws InvalidCastException rather than
            // returning false.
            if (string.IsNullOrEmpty((string)imageKey))
            {
                return false;
            }

            return ((string)imageKey).Contains(SproutCommands.ValidationOverlayImageKey) || ((string)imageKey).Contains(SproutCommands.ConflictsOverlayImageKey);
        }
        
        /// <summary>
        /// Updates the image key of a given notification view model.
        /// </summary>
        /// <param name="vmno">The vm.</param>
        private void CheckNotificationAndUpdateImageKey(INotificationViewModel vmno)
        {
            var notification = vmno.GetNotification();
            // A null notification is passed as null rather than as an empty array, so the node
            // keeps its current image key and tooltip.
            this.UpdateImageKey(vmno, notification == null ? null : new[] { notification });
        }

        /// <summary>
        /// Checks the rules and updates image key.
        /// </summary>
        /// <param name="context">The context.</param>
        /// <param name="validationRules">The validation rules.</param>
        /// <param name="vm">The VM.</param>
        /// <param name="identifyable">The f.</param>
        private void CheckRulesAndUpdateImageKey(IDocumentContext context, List<INotificationValidityRule> validationRules, BaseViewModel vm, Identifyable identifyable)
        {
            // ConcurrentDictionary.GetOrAdd may run the factory more than once when two threads
            // race on the same id. Only one result list is stored and returned to both, so rules
            // must tolerate being evaluated twice.
            var notificationsForidentifyable = this.results.GetOrAdd(identifyable.Id, id => CheckRules(context, validationRules, identifyable));
            this.UpdateImageKey(vm, notificationsForidentifyable); //only validate if not already validated in the meantime.
        }

        /// <summary>
        /// Checks the rules and updates image key and tool tip.
        /// </summary>
        /// <param name="context">The context.</param>
        /// <param name="vm">The view model.</param>
        /// <param name="identifyable">The identifyable.</param>
        /// <param name="runAsync">if set to <c>true</c> [run asynchronous].</param>
        private void CheckRulesAndUpdateImageKey(IDocumentContext context, BaseViewModel vm, Identifyable identifyable, bool runAsync)
        {
            if (vm == null)
            {
                // The parameter name given here differs from the argument checked, vm.
                throw new ArgumentNullException("domainObject");
            }

            if (identifyable == null)
            {
                throw new ArgumentNullException("identifyable");
            }

            List<Notification> notificationsForidentifyable;
            // A cached result is applied directly, even when runAsync is true, so repeated calls
            // for an already validated item never start a task.
            if (this.results.TryGetValue(identifyable.Id, out notificationsForidentifyable))
            {
                this.UpdateImageKey(vm, notificationsForidentifyable);
                return;
            }

            // This goes through the same per-type cache as GetNotifications.
            var rulesForObject = this.GetRules(identifyable)?.ToList();
            // With no applicable rules, the view model is left untouched and nothing is cached for
            // this id. A later call repeats this lookup cheaply from the type cache.
            if (rulesForObject == null || rulesForObject.Count == 0)
            {
                return;
            }

            if (runAsync)
            {
                // The rule list is materialised before the task starts, so the task does not
                // enumerate the cache entry concurrently.
                Task.Factory.StartNew(() => this.CheckRulesAndUpdateImageKey(context, rulesForObject, vm, identifyable));
            }
            else
            {
                this.CheckRulesAndUpdateImageKey(context, rulesForObject, vm, identifyable);
            }
        }

        /// <summary>
        /// Checks the rules and updates image key.
        /// </summary>
        /// <param name="context">The context.</param>
        /// <param name="node">The node.</param>
        /// <returns><c>true</c> if an overlay has been visualized. Otherwise <c>false</c>.</returns>
        private bool CheckRulesAndUpdateImageKeyInternal(IDocumentContext context, NodeViewModel node)
        {
            var hasOverlay = false;
            foreach (var child in node.Children)
            {
                // `|=` rather than `||=` keeps every child visited. Short-circuiting would stop
                // validating siblings once one child reported an overlay.
                hasOverlay |= this.CheckRulesAndUpdateImageKeyInternal(context, child);
            }

            var vm = node.ValueViewModel as DomainItemViewModel;
            var domainObject = vm == null ? null : vm.DomainObject;
            var identifyable = domainObject as Identifyable;
            var nodeNoticifation = node.ValueViewModel as INotificationViewModel;
            if (nodeNoticifation != null)
            {
                this.CheckNotificationAndUpdateImageKey(nodeNoticifation);
            }
            else if (identifyable != null)
            {
                this.CheckRulesAndUpdateImageKey(context, vm, identifyable, false);
            }

            if (hasOverlay)
            {
                // The node's own key may already carry an overlay from its rules just above. A
                // validation overlay there wins without looking at the children.
                var hasValidationOverlay = node.ValueViewModel.ImageKey.Contains(SproutCommands.ValidationOverlayImageKey);
                var hasConflictsOverlay = node.ValueViewModel.ImageKey.Contains(SproutCommands.ConflictsOverlayImageKey);
                if (!hasValidationOverlay)
                {
                    // The loop stops at the first child with a validation overlay because that
                    // outranks conflicts. Conflict flags seen before that point are then
                    // irrelevant.
                    foreach (var child in node.Children)
                    {
                        if (child.ValueViewModel.ImageKey.Contains(SproutCommands.ValidationOverlayImageKey))
                        {
                            hasValidationOverlay = true;
                            break;
                        }

                        if (child.ValueViewModel.ImageKey.Contains(SproutCommands.ConflictsOverlayImageKey))
                        {
                            hasConflictsOverlay = true;
                        }
                    }
                }

                // Validation (error) takes precedence over conflict. SetOverlay replaces any
                // existing overlay, so a node never shows both.
                if (hasValidationOverlay)
                {
                    node.ValueViewModel.ImageKey = SetOverlay(node.ValueViewModel.ImageKey, SproutCommands.ValidationOverlayImageKey);
                    return true;
                }

                if (hasConflictsOverlay)
                {
                    node.ValueViewModel.ImageKey = SetOverlay(node.ValueViewModel.ImageKey, SproutCommands.ConflictsOverlayImageKey);
                    return true;
                }
            }
            else if (identifyable == null && nodeNoticifation == null)
            {
                // This applies to a pure grouping node with no domain item and no notification
                // view model whose children show nothing. Any overlay left from an earlier walk is
                // stripped here.
                node.ValueViewModel.ImageKey = RemoveOverlays(node.ValueViewModel.ImageKey);
            }

            // This reports whether the node shows an overlay after this pass, which lets the
            // parent level propagate it upwards. A node whose value view model isn't a
            // DomainItemViewModel always reports false here.
            return vm != null && HasOverlay(vm.ImageKey);
        }

        /// <summary>
        /// Collects the rules of a requested type.
        /// </summary>
        /// <param name="requestedType">Type of the requested.</param>
        /// <returns>The resulting list of rules</returns>
        private List<INotificationValidityRule> CollectRulesForType(Type requestedType)
        {
            var result = new List<INotificationValidityRule>();
            foreach (var rulesByDefinedType in this.rulesByDefinedTypes)
            {
                // Every registered entity type is tested against the requested type. The scan runs
                // once per distinct runtime type because the result is cached in rulesByType.
                if (rulesByDefinedType.Key.IsAssignableFrom(requestedType))
                {
                    result.AddRange(rulesByDefinedType.Value);
                }
            }
            
            return result;
        }

        /// <summary>
        /// Gets the notifications.
        /// </summary>
        /// <param name="context">The context.</param>
        /// <param name="identifyable">The f.</param>
        /// <returns></returns>
        private IEnumerable<Notification> GetNotifications(IDocumentContext context, Identifyable identifyable)
        {
            // An empty or null id is never cached and never validated. The caller then sees no
            // notifications and overlays are removed.
            if (string.IsNullOrEmpty(identifyable.Id))
            {
                return null;
            }

            List<Notification> notifications;
            if (this.results.TryGetValue(identifyable.Id, out notifications))
            {
                return notifications;
            }

            // Rule lists are cached per runtime type, not per declared type. A rule defined for a
            // base type or interface also applies to every derived type, via IsAssignableFrom in
            // CollectRulesForType.
            var rulesForidentifyable = this.rulesByType.GetOrAdd(identifyable.GetType(), this.CollectRulesForType);
            if (rulesForidentifyable?.Count == 0)
            {
                return null;
            }

            // The same id may have been filled by another thread since the TryGetValue above.
            // GetOrAdd returns whichever list was stored first.
            return this.results.GetOrAdd(identifyable.Id, id => CheckRules(context, rulesForidentifyable, identifyable));
        }

        /// <summary>
        /// Gets the rules for identifyable.
        /// </summary>
        /// <param name="identifyable">The f.</param>
        /// <returns></returns>
        private IEnumerable<INotificationValidityRule> GetRules(Identifyable identifyable)
        {
            return this.rulesByType.GetOrAdd(identifyable.GetType(), this.CollectRulesForType);
        }

        /// <summary>
        /// Gets the updated image key.
        /// </summary>
        /// <param name="imageKey">The image key.</param>
        /// <param name="notifications">The notifications.</param>
        /// <returns>The resulting imageKey</returns>
        private string GetUpdatedImageKey(string imageKey, IEnumerable<Notification> notifications)
        {
            // Overlays are always stripped first, so a key never accumulates both overlay kinds
            // across updates.
            string resultingImageKey = RemoveOverlays(imageKey); //remove existing overlays and validation kind and correctly reset the resulting image Key.
            var notificationList = notifications?.ToList();
            if (notificationList == null || notificationList.Count == 0)
            {
                return resultingImageKey;
            }

            // Error outranks Conflict. Notifications of any other kind produce no overlay, though
            // their text still reaches the tooltip.
            if (notificationList.Any(n => n.Kind == NotificationKind.Error))
            {
                resultingImageKey = AddOverlay(resultingImageKey, SproutCommands.ValidationOverlayImageKey);
            }
            else if (notificationList.Any(n => n.Kind == NotificationKind.Conflict))
            {
                resultingImageKey = AddOverlay(resultingImageKey, SproutCommands.ConflictsOverlayImageKey);
            }

            return resultingImageKey;
        }

        /// <summary>
        /// Updates the image key of a base vm.
        /// </summary>
        /// <param name="vm">The vm.</param>
        /// <param name="notifications">The notifications.</param>
        private void UpdateImageKey(IBaseViewModel vm, IEnumerable<Notification> notifications)
        {
            // A null sequence, for example from a notification view model returning no
            // notification, leaves both the image key and the tooltip unchanged.
            if (notifications == null)
            {
                return;
            }

            // The sequence is materialised once so the image key and the tooltip are built from
            // the same snapshot of notifications.
            notifications = notifications.ToArray(); //this is important to avoid manipulations of the enumerable while traversal using an enumerable instead of ICollection like Array or List.
            vm.ImageKey = this.GetUpdatedImageKey(vm.ImageKey, notifications);
            

            // One notification text per line. With no notifications the tooltip is an empty
            // string.
            var tooltip = string.Join(Environment.NewLine, notifications.Select(n => n.Text));
            // The update is skipped only when there is nothing to show and nothing to replace. An
            // existing tooltip is otherwise overwritten, or extended, even with an empty string.
            if (string.IsNullOrEmpty(tooltip) && string.IsNullOrEmpty(vm.ToolTip))
            {
                return;
            }

            var vmWithExtendendToolTip = vm as IContainsExtendedToolTip;
            if (vmWithExtendendToolTip != null)
            {
                vmWithExtendendToolTip.ExtendToolTip(tooltip);
            }
            else
            {
                vm.ToolTip = tooltip;
            }
        }
        #endregion
    }
}
