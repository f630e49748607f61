/*
 * Shows an ErrorBubble next to a WPF element whenever its attached MessageText becomes non-empty,
 * and closes it when the text is cleared. A MessageText change runs through OnMessageTextChanged.
 * For a loaded element, that handler creates the bubble once and inserts it into a nearby Panel or
 * wraps a ContentControl's content. It then stores the bubble on the element through a private
 * attached property and wires focus and load events. From then on the bubble is open only while
 * the element holds keyboard focus within it, its message is non-empty and IsEnabled is true.
 * Nothing happens until the static Enabled switch is set to true.
 */
namespace Alrinor.Sprout.Windows.Controls
{
    using System;
    using System.Collections.Generic;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Threading;
    using NLog;
    public static class ErrorBubbleProvider
    {
        /// <summary>
        /// Inherited, so a type set on a container applies to every descendant; CreateBubble
        /// anchors the bubble to the nearest element of that type.
        /// </summary>
        public static readonly DependencyProperty FindPlacementTargetOfTypeProperty = DependencyProperty.RegisterAttached(
            "FindPlacementTargetOfType",
            typeof(Type),
            typeof(ErrorBubbleProvider),
            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.Inherits));

        /// <summary>
        /// Defaults to true and inherits, so one false on a container suppresses bubbles for its
        /// whole subtree.
        /// </summary>
        public static readonly DependencyProperty IsEnabledProperty = DependencyProperty.RegisterAttached(
            "IsEnabled", typeof(bool), typeof(ErrorBubbleProvider), new FrameworkPropertyMetadata(true, FrameworkPropertyMetadataOptions.Inherits));

        public static readonly DependencyProperty MessageTextProperty = DependencyProperty.RegisterAttached(
            "MessageText",
            typeof(string),
            typeof(ErrorBubbleProvider),
            new PropertyMetadata(null, OnMessageTextChanged));

        public static readonly DependencyProperty PlacementTargetProperty = DependencyProperty.RegisterAttached(
            "PlacementTarget", typeof(FrameworkElement), typeof(ErrorBubbleProvider), new PropertyMetadata(null));

        /// <summary>
        /// Defaults to Bottom; it is read each time SetErrorBubble runs, so a later change takes
        /// effect on the next message update.
        /// </summary>
        public static readonly DependencyProperty PreferredPlacementProperty = DependencyProperty.RegisterAttached(
            "PreferredPlacement",
            typeof(FlyoutPlacement),
            typeof(ErrorBubbleProvider),
            new FrameworkPropertyMetadata(FlyoutPlacement.Bottom, FrameworkPropertyMetadataOptions.Inherits));

        /// <summary>
        /// Holds the bubble created for an element, so later messages reuse it instead of building
        /// a new one.
        /// </summary>
        private static readonly DependencyProperty BubbleProperty = DependencyProperty.RegisterAttached(
            "Bubble",
            typeof(ErrorBubble),
            typeof(ErrorBubbleProvider),
            new PropertyMetadata(null));

        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Keyed by the exact runtime type of a ContentControl parent; the function gives
        /// CreateBubble a different element from which to search for a host Panel.
        /// </summary>
        private static readonly Dictionary<Type, Func<FrameworkElement, FrameworkElement>> LogicalParentGetter = new Dictionary<Type, Func<FrameworkElement, FrameworkElement>>();

        /// <summary>
        /// Static switch shared by the whole application; it starts false, and while it is false
        /// OnMessageTextChanged ignores every message.
        /// </summary>
        private static bool enabled;

        public static bool Enabled
        {
            get { return enabled; }

            set { enabled = value; }
        }

        public static Type GetFindPlacementTargetOfType(DependencyObject element)
        {
            return (Type)element.GetValue(FindPlacementTargetOfTypeProperty);
        }

        public static bool GetIsEnabled(DependencyObject element)
        {
            return (bool)element.GetValue(IsEnabledProperty);
        }

        public static string GetMessageText(DependencyObject element)
        {
            return (string)element.GetValue(MessageTextProperty);
        }

        public static FrameworkElement GetPlacementTarget(DependencyObject element)
        {
            return (FrameworkElement)element.GetValue(PlacementTargetProperty);
        }

        public static FlyoutPlacement GetPreferredPlacement(DependencyObject element)
        {
            return (FlyoutPlacement)element.GetValue(PreferredPlacementProperty);
        }

        public static void SetFindPlacementTargetOfType(DependencyObject element, Type value)
        {
            element.SetValue(FindPlacementTargetOfTypeProperty, value);
        }

        public static void SetIsEnabled(DependencyObject element, bool value)
        {
            element.SetValue(IsEnabledProperty, value);
        }

        public static void SetMessageText(DependencyObject element, string value)
        {
            element.SetValue(MessageTextProperty, value);
        }

        public static void SetPlacementTarget(DependencyObject element, FrameworkElement value)
        {
            element.SetValue(PlacementTargetProperty, value);
        }

        public static void SetPreferredPlacement(DependencyObject element, FlyoutPlacement value)
        {
            element.SetValue(PreferredPlacementProperty, value);
        }

        public static void AddLogicalParentGetter(Type type, Func<FrameworkElement, FrameworkElement> getter)
        {
            // Indexer assignment, so registering the same type again replaces the earlier getter.
            LogicalParentGetter[type] = getter;
        }

        internal static void SetErrorBubble(ErrorBubble bubble, FrameworkElement ui)
        {
            bubble.Placement = GetPreferredPlacement(ui);
            // Opens at once only if the element already holds keyboard focus.
            bubble.IsOpen = ui.IsKeyboardFocusWithin;
            bubble.Loaded += OnBubbleLoaded;
            bubble.Unloaded += BubbleUnloaded;
            // Later focus changes re-evaluate the open state through CheckBubbleOpenState.
            ui.IsKeyboardFocusWithinChanged += OnIsKeyboardFocusedChanged;
        }

        internal static ErrorBubble CreateBubble(string text, FrameworkElement ui)
        {
            var bubble = new ErrorBubble();
            bubble.Message = text;
            // The target is chosen in this order: an explicit PlacementTarget; else, when a type
            // is inherited, the nearest element of that type starting at ui itself; else ui. For
            // example, with FindPlacementTargetOfType set to Border and no PlacementTarget, a
            // TextBox inside a Border is anchored to that Border.
            Type findType = GetFindPlacementTargetOfType(ui);
            FrameworkElement target = null;
            if (findType == null)
            {
                target = GetPlacementTarget(ui) ?? ui;
            }
            else
            {
                target = GetPlacementTarget(ui) ?? FindParentOfType(findType, ui) ?? ui;
            }

            bubble.PlacementTarget = target;

            // The host panel is sought first as ui's direct parent, then among ui's logical
            // ancestors, then among the target's; FindParentOfType starts with the element itself,
            // so a ui that is itself a Panel hosts its own bubble.
            Panel parentAsPanel = ui.Parent as Panel;
            if (parentAsPanel == null)
            {
                parentAsPanel = (Panel)FindParentOfType(typeof(Panel), ui);
            }

            if (parentAsPanel == null)
            {
                parentAsPanel = (Panel)FindParentOfType(typeof(Panel), target);
            }

            ContentControl parentAsContentControl = ui.Parent as ContentControl;
            Func<FrameworkElement, FrameworkElement> logicalParentGetter;
            // A getter registered for the parent's type overrides the panel found above, and the
            // search starts from the element it returns.
            if (parentAsContentControl != null && LogicalParentGetter.TryGetValue(parentAsContentControl.GetType(), out logicalParentGetter))
            {
                FrameworkElement logicalParent = logicalParentGetter(parentAsContentControl);
                if (logicalParent != null)
                {
                    parentAsPanel = (Panel)FindParentOfType(typeof(Panel), logicalParent);
                }
            }

            if (parentAsPanel != null)
            {
                try
                {
                    // The add is deferred at DataBind priority, so the bubble is not yet in the
                    // tree when this method returns; an InvalidOperationException from BeginInvoke
                    // is only logged.
                    parentAsPanel.Dispatcher.BeginInvoke(
                        DispatcherPriority.DataBind, new Action(() => parentAsPanel.Children.Add(bubble)));
                }
                catch (InvalidOperationException ex)
                {
                    Logger.Warn(ex);
                }
            }
            else if (parentAsContentControl != null)
            {
                parentAsContentControl.Dispatcher.BeginInvoke(
                    DispatcherPriority.DataBind,
                    new Action(
                        () =>
                        {
                            // Content is cleared first because ui cannot join the Grid while it is
                            // still the ContentControl's logical child.
                            parentAsContentControl.Content = null;
                            var panel = new Grid();
                            panel.Children.Add(ui);
                            panel.Children.Add(bubble);
                            parentAsContentControl.Content = panel;
                        }));
            }
            else
            {
                Logger.Log(LogLevel.Warn, "SproutErrorFlyout: Could not find suitable parent.");
            }

            // Stored even when no parent was found, so later messages update this bubble rather
            // than create another.
            SetBubble(ui, bubble);
            return bubble;
        }

        private static void CheckBubbleOpenState(FrameworkElement ui)
        {
            string messageText = GetMessageText(ui);
            var bubble = GetBubble(ui);
            if (bubble != null)
            {
                // All three conditions must hold; clearing the text, losing focus or disabling the
                // element closes the bubble.
                bubble.IsOpen = !string.IsNullOrEmpty(messageText) && ui.IsKeyboardFocusWithin && GetIsEnabled(ui);
            }
        }

        /// <summary>
        /// Walks the logical Parent chain, not the visual tree, and returns null at the first
        /// parent that is not a FrameworkElement.
        /// </summary>
        private static FrameworkElement FindParentOfType(Type type, FrameworkElement element)
        {
            if (element == null)
            {
                return null;
            }

            if (type.IsInstanceOfType(element))
            {
                return element;
            }

            if (element.Parent == null)
            {
                return null;
            }

            return FindParentOfType(type, element.Parent as FrameworkElement);
        }

        private static ErrorBubble GetBubble(DependencyObject element)
        {
            return (ErrorBubble)element.GetValue(BubbleProperty);
        }

        private static void OnBubbleLoaded(object sender, RoutedEventArgs e)
        {
            CheckBubbleOpenState(sender as FrameworkElement);
        }

        private static void OnIsKeyboardFocusedChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            CheckBubbleOpenState(sender as FrameworkElement);
        }

        private static void OnMessageTextChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var element = d as FrameworkElement;
            if (element == null)
            {
                return;
            }

            if (!Enabled)
            {
                return;
            }

            if (!GetIsEnabled(element))
            {
                return;
            }

            var text = (string)e.NewValue;
            var bubble = GetBubble(d);
            // Null or empty text only closes an existing bubble; the bubble is kept for reuse.
            if (string.IsNullOrEmpty(text))
            {
                if (bubble != null)
                {
                    bubble.IsOpen = false;
                }

                return;
            }

            // A bubble is built only for a loaded element, since CreateBubble searches its
            // parents; an unloaded element is passed with the text to ErrorBubbleMidwife.
            if (element.IsLoaded)
            {
                if (bubble == null)
                {
                    bubble = CreateBubble(text, element);
                }
                else
                {
                    bubble.Message = text;
                }

                // Re-applies placement, open state and event wiring on every non-empty message,
                // for new and reused bubbles alike.
                SetErrorBubble(bubble, element);
            }
            else
            {
                new ErrorBubbleMidwife(element, text);
            }
        }

        private static void SetBubble(DependencyObject element, ErrorBubble value)
        {
            element.SetValue(BubbleProperty, value);
        }

        private static void BubbleUnloaded(object sender, RoutedEventArgs e)
        {
            CheckBubbleOpenState(sender as FrameworkElement);
        }
    }
}
