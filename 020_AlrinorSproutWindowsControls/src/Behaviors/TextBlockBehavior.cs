/*
 * Exposes a boolean attached property, AutoToolTip, meant for TextBlock elements, and passes each
 * change of its value to BehaviorHelper.ReplaceBehaviour with AutoToolTipBehaviour as the type
 * argument.
 */
using System.Windows;
using System.Windows.Controls;

namespace Alrinor.Sprout.Windows.Controls.Behaviors
{
    /// <summary>
    ///     Provide an attached property for text block related behaviors.
    /// </summary>
    public class TextBlockBehavior
    {
        /// <summary>
        /// AutoToolTipBehaviour turns on character-ellipsis trimming. It sets the full text as the
        /// tooltip only while the block's actual width is smaller than the width its text needs
        /// when unconstrained, and it checks again on every size change.
        /// </summary>
        public static readonly DependencyProperty AutoToolTipProperty =
            DependencyProperty.RegisterAttached("AutoToolTip", typeof(bool), typeof(TextBlockBehavior),
                new PropertyMetadata(false, OnAutoToolTipPropertyChanged));

        #region AutoToolTip attached property

        [AttachedPropertyBrowsableForType(typeof(TextBlock))]
        [AttachedPropertyBrowsableForChildren(IncludeDescendants = false)]
        public static bool GetAutoToolTip(DependencyObject obj)
        {
            return (bool) obj.GetValue(AutoToolTipProperty);
        }

        public static void SetAutoToolTip(DependencyObject obj, bool value)
        {
            obj.SetValue(AutoToolTipProperty, value);
        }

        private static void OnAutoToolTipPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            BehaviorHelper.ReplaceBehaviour<AutoToolTipBehaviour>(d, e);
        }

        #endregion
    }
}
