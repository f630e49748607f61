namespace Alrinor.Sprout.Windows.Components.Tools
{
    /// <summary>
    /// Keys of the dock panes the tools show and hide by name.
    /// </summary>
    internal static class ModuleNames
    {
        /// <summary>
        /// The templates pane, hidden while an antenna is added.
        /// </summary>
        public const string Templates = "Templates";
    }
}
