namespace Alrinor.Sprout.Windows.Components.Adjustment
{
    /// <summary>
    /// Keys of the dialog settings handed to the window manager; each names the window property it sets.
    /// </summary>
    public static class SproutDialogParameters
    {
        public const string Width = "Width";
        public const string MinWidth = "MinWidth";
        public const string ResizeMode = "ResizeMode";
        public const string ShowInTaskbar = "ShowInTaskbar";
    }
}
