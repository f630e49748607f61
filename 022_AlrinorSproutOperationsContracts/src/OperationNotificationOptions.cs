using System;

namespace Alrinor.Sprout.Operations.Contracts
{
    [Flags]
    public enum OperationNotificationOptions
    {
        None = (0),

        /// <summary>
        /// Bit values combine with OR; None asks for no notification at all.
        /// </summary>
        Always = (1 << 0),
        OnFailure = (1 << 1),
        OnSuccess = (1 << 2),
        OnCanceled = (1 << 3),

        // Names that 127 (Alrinor.Sprout.Interactivity) uses.
        ElideFailureNotification = (1 << 4),

        // Names that 097 (Alrinor.Sprout.Windows.Components) uses.
        NoSelectionChange = (1 << 5),
        InvokeOnUIThread = (1 << 6),
        Reject = (1 << 7),
        // Name that 119 (Alrinor.Sprout.Windows.Components.Adjustment) uses.
        LogAndDisplay = (1 << 8),
        // Names that 121 (Alrinor.Sprout.Windows.Components.Cogo) uses.
        ExecuteEventImmediately = (1 << 9),
        SetDirty = (1 << 10),
        // Name that 120 (Alrinor.Sprout.Windows.Components.Meshing) uses.
        Synchronized = (1 << 11),
        // Name that 042 (Alrinor.Sprout.Windows.Components.Wizards) uses.
        Finalized = (1 << 12)
    }
}
