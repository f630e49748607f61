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
        Finalized = (1 << 12),
        // Name that 138 (Alrinor.Sprout.Windows.Components.PropertyViewer) uses.
        NotificationsOnly = (1 << 13),
        // Name that 138 (GNSSReferenceStationPresenter) uses: notify the domain layer only.
        DomOnly = (1 << 14),
        // Names that 122 (Alrinor.Sprout.Windows.Components.Tools) uses.
        AutoRedoOnConflict = (1 << 15),
        Executed = (1 << 16),
        OnCompleted = (1 << 17),
        ShowChanges = (1 << 18),
        SuppressVeto = (1 << 19),
        Undo = (1 << 20),
        ValidateXml = (1 << 21),
        // Names that 138 (Alrinor.Sprout.Windows.Components.PropertyViewer create tools) uses.
        Asynchronous = (1 << 22),
        Committed = (1 << 23),
        SelectResult = (1 << 24),
        NotifyCurrentOperationChanged = (1 << 25),
        IncludeModelChanges = (1 << 26),
        // Names that 048 (Alrinor.Sprout.Windows.Components.Backstage reflectors tool) uses.
        Default = (1 << 27),
        Background = (1 << 28),
        // Name that 120 (Alrinor.Sprout.Windows.Components.Meshing, the create surface command) uses.
        FullExceptUi = (1 << 29)
    }
}
