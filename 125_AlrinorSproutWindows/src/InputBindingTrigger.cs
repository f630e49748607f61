/*
 * An interaction trigger that is itself the ICommand of an InputBinding. When the element loads,
 * the binding is added to its window's InputBindings, so the gesture fires anywhere in that window
 * and Execute runs the trigger's attached actions with the command parameter.
 */
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Interactivity;
using JetBrains.Annotations;

namespace Alrinor.Sprout.Windows
{
    public class InputBindingTrigger : TriggerBase<FrameworkElement>, ICommand
    {
        public static readonly DependencyProperty InputBindingProperty = DependencyProperty.Register("InputBinding", typeof(InputBinding), typeof(InputBindingTrigger), new UIPropertyMetadata(null));

        public event EventHandler CanExecuteChanged = delegate
                                                      {
                                                      };

        public InputBinding InputBinding 
        {
            get { return (InputBinding)GetValue(InputBindingProperty); }
            set { SetValue(InputBindingProperty, value); }
        }

        /// <summary>
        /// Always executable; the gesture alone decides when the actions run.
        /// </summary>
        public bool CanExecute(object parameter)
        {
            return true;
        }

        public void Execute(object parameter)
        {
            InvokeActions(parameter);
        }

        protected override void OnAttached() 
        {  
            if (InputBinding != null) 
            {  
                InputBinding.Command = this; 
                // Registration waits for Loaded because the element may not yet sit in a window's
                // tree when the trigger attaches; if no window is found, the binding is not added.
                AssociatedObject.Loaded += (sender, args) =>
                {
                    var window = GetWindow(AssociatedObject);
                    if (window != null)
                    {
                        window.InputBindings.Add(InputBinding);
                    }
                };
            }
            base.OnAttached(); 
        }

        /// <summary>
        /// Walks up Parent links while they are FrameworkElements and returns the first Window; at
        /// the top of that chain it falls back to Window.GetWindow on the last element.
        /// </summary>
        private Window GetWindow([NotNull] FrameworkElement frameworkElement)
        {
            var window = frameworkElement as Window;
            if (window != null)
            {
                return window;
            }

            var parentWindow = frameworkElement.Parent as FrameworkElement;
            if (parentWindow == null)
            {
                return Window.GetWindow(frameworkElement);
            }

            return GetWindow(parentWindow);
        }
    }
}
