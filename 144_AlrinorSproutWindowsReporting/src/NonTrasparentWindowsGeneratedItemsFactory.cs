namespace Alrinor.Sprout.Windows.Reporting
{
    using Telerik.Windows.Controls.Docking;

    /// <summary>
    /// This class removes the windows transparency property.
    /// </summary>

    internal class NonTrasparentWindowsGeneratedItemsFactory : DefaultGeneratedItemsFactory
    {
        /// <summary>
        /// Creates a set of items, associated with <see cref="ToolWindow"/> visual object.
        /// </summary>
        public override ToolWindow CreateToolWindow()
        {
            // Tool windows created by the docking control are made opaque by turning off
            // transparency on each one.
            ToolWindow toolWindow = base.CreateToolWindow();
            toolWindow.AllowsTransparency = false;

            return toolWindow;
        }
    }
}
