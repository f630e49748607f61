using System;

namespace Alrinor.Sprout.Windows.Components.ContextMenu
{
    /// <summary>
    /// When this is added to an <see cref="IWindowDocumentModel"/> class the basic context menu will have the option to be a multi context menu.
    /// </summary>
    public class ForceMultiContextMenuAttribute : Attribute
    {
    }
}
