/*
 * Five routed UI commands are created once in the static constructor and exposed as read-only
 * static properties, so the document icon bar's controls and any command bindings refer to the
 * same shared instances.
 */
namespace Alrinor.Sprout.Windows.UserControls.DocumentIconBar
{
    using System.Windows;
    using System.Windows.Input;

    public static class Commands
    {
        static Commands()
        {
            // The first argument is the command's display text and the second its name, and they
            // can differ: NewCommand has the text "add" but the name "new".
            _newCommand = new RoutedUICommand("add", "new", typeof(Commands));
            _openCommand = new RoutedUICommand("Folder", "open", typeof(Commands));
            _viewCommand = new RoutedUICommand("magnet", "view", typeof(Commands));
            _shareCommand = new RoutedUICommand("share", "share", typeof(Commands));
            _sendToCommand = new RoutedUICommand("sendTo", "send To", typeof(Commands));
        }

        /// <summary>
        /// These fields are assigned only in the static constructor, so each property returns the
        /// same object on every call.
        /// </summary>
        static readonly RoutedUICommand _newCommand;
        static readonly RoutedUICommand _openCommand;
        static readonly RoutedUICommand _viewCommand;
        static readonly RoutedUICommand _shareCommand;
        static readonly RoutedUICommand _sendToCommand;

        public static RoutedUICommand OpenCommand
        {
            get {
                return _openCommand;
            }
        }

        public static RoutedUICommand NewCommand
        {
            get {
                return _newCommand;
            }
        }

        public static RoutedUICommand ViewCommand
        {
            get {
                return _viewCommand;
            }
        }

        public static RoutedUICommand SendToCommand
        {
            get {
                return _sendToCommand;
            }
        }

        public static RoutedUICommand ShareCommand
        {
            get {
                return _shareCommand;
            }
        }
    }
}
