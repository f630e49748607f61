/*
 * Gives a framework element a Telerik context menu with Cut, Copy and Paste in place of its
 * standard one. A single RadContextMenu is built on the first attach, kept in a static field and
 * shared by every element this behavior is attached to. Each item runs the matching WPF
 * application command, which acts on the element that has keyboard focus.
 */
namespace Alrinor.Sprout.Windows.Controls.Telerik.Behaviors
{
    using System.Globalization;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using System.Windows.Interactivity;
    using System.Windows.Media;

    using Alrinor.Sprout.Windows.Controls.Converters;
    using Alrinor.Sprout.Windows.Controls.Telerik.Properties;

    using global::Telerik.Windows.Controls;

    /// <summary>
    /// Shows a RadContextMenu.
    /// </summary>
    public class UseRadContextMenuBehaviour : Behavior<FrameworkElement>
    {
        #region Fields

        /// <summary>
        /// Static and created together with the menu; it turns image resource keys into the item
        /// icons.
        /// </summary>
        private static DynamicResourceProvider dynamicResourceProvider;

        /// <summary>
        /// One menu for all attached elements, built once and reused.
        /// </summary>
        private static RadContextMenu radContextMenu;

        #endregion

        #region Methods

        /// <summary>
        /// Called after the behavior is attached to an AssociatedObject.
        /// </summary>
        /// <remarks>
        /// Override this to hook up functionality to the AssociatedObject.
        /// </remarks>
        protected override void OnAttached()
        {
            base.OnAttached();
            var frameworkElement = this.AssociatedObject;
            if (frameworkElement == null)
            {
                return;
            }

            SetContextMenu(frameworkElement);
        }

        private static void SetContextMenu(FrameworkElement frameworkElement)
        {
            // The standard WPF context menu is removed so only the Telerik one opens.
            frameworkElement.ContextMenu = null;

            // Only the first call builds the menu; later calls just attach the existing one.
            if (radContextMenu == null)
            {
                dynamicResourceProvider = new DynamicResourceProvider();

                // The menu and its items are not focusable, so opening or clicking them leaves
                // keyboard focus on the element and the commands act on it. Each icon is looked up
                // by key, and a result that is not an ImageSource gives an image with no source.
                radContextMenu = new RadContextMenu { Focusable = false };

                // Cut
                radContextMenu.Items.Add(new RadMenuItem
                {
                    Header = Resources.UseRadContextMenu_Cut,
                    Icon = new Image
                    {
                        Source = dynamicResourceProvider.Convert("Cut16", typeof(string), null, CultureInfo.InvariantCulture) as ImageSource,
                        Width = 16,
                        Height = 16
                    },
                    Command = ApplicationCommands.Cut,
                    Focusable = false,
                });

                // Copy
                radContextMenu.Items.Add(new RadMenuItem
                {
                    Header = Resources.UseRadContextMenu_Copy,
                    Icon = new Image
                    {
                        Source = dynamicResourceProvider.Convert("Copy16", typeof(string), null, CultureInfo.InvariantCulture) as ImageSource,
                        Width = 16,
                        Height = 16
                    },
                    Command = ApplicationCommands.Copy,
                    Focusable = false
                });

                // Paste
                radContextMenu.Items.Add(new RadMenuItem
                {
                    Header = Resources.UseRadContextMenu_Paste,
                    Icon = new Image
                    {
                        Source = dynamicResourceProvider.Convert("Past16", typeof(string), null, CultureInfo.InvariantCulture) as ImageSource,
                        Width = 16,
                        Height = 16
                    },
                    Command = ApplicationCommands.Paste,
                    Focusable = false
                });
            }

            // Sets Telerik's attached context menu on this element. The instance is shared, so any
            // change to it shows on every element.
            RadContextMenu.SetContextMenu(frameworkElement, radContextMenu);
        }

        #endregion
    }
}
