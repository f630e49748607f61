/*
 * A grid cell control that shows a text value and an optional edit button, and hosts flyouts next
 * to the grid. The Text dependency property pushes each new value into the value text block
 * through its change callback, and a click on the edit button raises EditButtonClicked. AddFlyOut
 * picks and stores the host panel, so it must run before RemoveFlyOut.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Windows.Controls;
using Alrinor.Sprout.Windows.Controls.Primitives;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.GridView;
using Button = Alrinor.Sprout.Windows.Controls.Primitives.Button;

namespace Alrinor.Sprout.Windows.Components.Coding
{
    public partial class ChoiceListCellControl
    {
        private Panel flyoutPanel;

        public ChoiceListCellControl ()
        {
            InitializeComponent ();
            // An empty handler is subscribed so the event is never null, which lets
            // EditButton_OnClick raise it without a null check.
            EditButtonClicked += delegate { };
        }

        public event EventHandler EditButtonClicked;

        public bool ShowEditButton
        {
            get { return EditButton.Visibility == Visibility.Visible; }
            set
            {
                EditButton.Visibility = value ? Visibility.Visible : Visibility.Collapsed;
            }
        }

        /// <summary>
        /// The default is string.Empty, and the change callback runs only when the value actually
        /// changes, so the default is never pushed to the text block.
        /// </summary>
        public static readonly DependencyProperty TextProperty = DependencyProperty.Register(
          "Text", typeof(string), typeof(ChoiceListCellControl), new PropertyMetadata(string.Empty, OnTextChanged));

        public string Text
        {
            get { return (string)GetValue(TextProperty); }
            set { SetValue(TextProperty, value); }
        }

        public void AddFlyOut (EnhancedFlyout flyout)
        {
            // Prefers the Panel that contains the enclosing GridViewDataControl, so the flyout
            // sits beside the grid rather than inside the cell; if either lookup finds nothing, it
            // falls back to the cell's own Grid.
            flyoutPanel = Grid.ParentOfType<GridViewDataControl>()?.ParentOfType<Panel>() ?? Grid;
            flyoutPanel.Children.Add(flyout);
        }

        public void RemoveFlyOut(EnhancedFlyout flyout)
        {
            // Removes the flyout from the panel stored by the last AddFlyOut call, which must have
            // run first.
            flyoutPanel.Children.Remove(flyout);
        }

        private static void OnTextChanged (DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var choiceListCellControl = (ChoiceListCellControl)d;
            choiceListCellControl.OnTextChanged(e);
        }

        private void EditButton_OnClick(object sender, RoutedEventArgs e)
        {
            EditButtonClicked(this, EventArgs.Empty);
        }

        private void OnTextChanged(DependencyPropertyChangedEventArgs e)
        {
            valueTextBlock.Text = e.NewValue as string;
        }
    }
}
