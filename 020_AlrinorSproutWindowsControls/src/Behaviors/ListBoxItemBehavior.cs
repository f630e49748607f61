/*
 * Exposes a boolean attached property, IgnoreRightMouseClick, meant for ListBoxItem elements, and
 * passes each change of its value to BehaviorHelper.ReplaceBehaviour with IgnoreRightClickBehavior
 * as the type argument.
 */
using System.Windows;
using System.Windows.Controls;

namespace Alrinor.Sprout.Windows.Controls.Behaviors
{
    /// <summary>
    ///     Provide an attached property for list box item related behaviors.
    /// </summary>
    public class ListBoxItemBehavior
    {
        /// <summary>
        /// The default is false, and the change callback runs only when the effective value
        /// changes, so setting false on an element that never had it set does not reach the helper.
        /// </summary>
        public static readonly DependencyProperty IgnoreRightMouseClickProperty =
            DependencyProperty.RegisterAttached("IgnoreRightMouseClick", typeof(bool), typeof(ListBoxItemBehavior), new PropertyMetadata(false, IgnoreRightMouseClickPropertyChanged));

        #region IgnoreRightMouseClick attached property

        [AttachedPropertyBrowsableForType(typeof(ListBoxItem))]
        [AttachedPropertyBrowsableForChildren(IncludeDescendants = false)]
        public static bool GetIgnoreRightMouseClick(DependencyObject @object)
        {
            return (bool)@object.GetValue(IgnoreRightMouseClickProperty);
        }

        public static void SetIgnoreRightMouseClick(DependencyObject @object, bool value)
        {
            @object.SetValue(IgnoreRightMouseClickProperty, value);
        }

        private static void IgnoreRightMouseClickPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            BehaviorHelper.ReplaceBehaviour<IgnoreRightClickBehavior>(d, e);
        }

        #endregion
    }
}
