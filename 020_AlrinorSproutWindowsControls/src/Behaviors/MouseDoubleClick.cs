/*
 * Provides attached Command and CommandParameter properties that run a command when a Control is
 * double-clicked. Setting Command subscribes a shared static handler to the control's
 * MouseDoubleClick, and clearing it unsubscribes. The handler reads both properties at click time,
 * so CommandParameter may be set before or after Command.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Alrinor.Sprout.Windows.Controls.Behaviors
{
    public static class MouseDoubleClick
    {
        #region Statics

        public static DependencyProperty CommandParameterProperty;
        public static DependencyProperty CommandProperty;

        #endregion

        #region Static Constructors

        static MouseDoubleClick()
        {
            CommandParameterProperty = DependencyProperty.RegisterAttached("CommandParameter", typeof(object), typeof(MouseDoubleClick), new UIPropertyMetadata());

            // Only Command has a change callback; CommandParameter is read when a double-click
            // arrives.
            CommandProperty = DependencyProperty.RegisterAttached("Command", typeof(ICommand), typeof(MouseDoubleClick), new UIPropertyMetadata(CommandChanged));
        }

        #endregion

        #region Static Methods

        public static object GetCommandParameter(DependencyObject target)
        {
            // A null target yields null instead of throwing, unlike the setters below.
            if (target != null)
            {
                return target.GetValue(CommandParameterProperty);
            }

            return null;
        }

        public static void SetCommand(DependencyObject target, ICommand value)
        {
            if (target == null)
            {
                throw new ArgumentNullException("target");
            }

            target.SetValue(CommandProperty, value);
        }

        public static void SetCommandParameter(DependencyObject target, object value)
        {
            if (target == null)
            {
                throw new ArgumentNullException("target");
            }

            target.SetValue(CommandParameterProperty, value);
        }

        #endregion

        #region Private Static Methods

        private static void CommandChanged(DependencyObject target, DependencyPropertyChangedEventArgs e)
        {
            // Targets that aren't Controls have no MouseDoubleClick event, so setting Command on
            // them stores the value but never runs it.
            var control = target as Control;

            if (control != null)
            {
                // Subscribes only on the null-to-command transition. Swapping one command for
                // another keeps the single existing subscription, because the handler looks up the
                // current command on each click.
                if ((e.NewValue != null) && (e.OldValue == null))
                {
                    control.MouseDoubleClick += OnMouseDoubleClick;

                    return;
                }

                if ((e.NewValue == null) && (e.OldValue != null))
                {
                    control.MouseDoubleClick -= OnMouseDoubleClick;
                }
            }
        }

        private static void OnMouseDoubleClick(object sender, RoutedEventArgs e)
        {
            var control = sender as Control;

            if (control == null)
            {
                return;
            }

            // Command is non-null here because the handler stays subscribed only while the
            // property holds a command.
            var command = (ICommand)control.GetValue(CommandProperty);
            var commandParameter = control.GetValue(CommandParameterProperty);

            command.Execute(commandParameter);
        }

        #endregion
    }
}
