namespace Alrinor.Sprout.ComponentModel
{
    /// <summary>
    /// Dialog layout modes; Default is the zero value, so an unset style falls back to it.
    /// </summary>
    public enum DialogStyle
    {
        Default,
        SizeToContent,
        // Name that 073 (Alrinor.Sprout.Windows.UserControls) uses.
        Modal,
        // Name that 097 (Alrinor.Sprout.Windows.Components) uses.
        Modeless,
        OkCancel,
        CancelOK,
        WithCancel,
        // Name that 119 (Alrinor.Sprout.Windows.Components.Adjustment) uses.
        SimpleMessage,
        // Name that 048 (Alrinor.Sprout.Windows.Components.Backstage) uses.
        ModalCanResize
    }
}
