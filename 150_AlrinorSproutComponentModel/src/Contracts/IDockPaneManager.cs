/*
 * Contract for registering, showing, hiding and activating docked panes and tool windows, with an
 * event raised when a pane's state changes. Panes and dockings are addressed by string keys, and
 * IsVisible returns a nullable bool, so a pane can have no known state.
 */
using Caliburn.Micro;
using System;
using System.Collections.Generic;

namespace Alrinor.Sprout.ComponentModel.Contracts;

public interface IDockPaneManager
{
    event EventHandler<PaneStateChangedEventArgs> PaneStateChanged;

    void InitPendingPanes(Func<string, bool?> getLastPaneVisiblityState);

    bool? IsVisible(string paneKey);

    void RegisterDocking(object obj, string dockingId);

    void RegisterPane(object pane, string paneId, bool createConductor, bool needsInitialization = false);

    bool SetActivePane(string dockingId, string paneKey);

    void SetPaneVisibility(string paneKey, bool isVisible, bool activateScreen);

    /// <summary>
    /// Unlike SetPaneVisibility, this takes no flag for activating the screen.
    /// </summary>
    void SetSilentPaneVisibility(string paneKey, bool isVisible);

    void ShowToolWindow(object viewModel, string dockingKey, string paneKey,
        bool passDeactivate, bool isInDocumentHost = true, bool showHeaderIcon = true,
        IDictionary<string, object> settings = null);

    /// <summary>
    /// Overload without a pane key; the other parameters match the first overload.
    /// </summary>
    void ShowToolWindow(object viewModel, string dockingKey, bool isInDocumentHost = true, bool showHeaderIcon = true,
        IDictionary<string, object> settings = null);

    void SilentHidePanes();

    void UnregisterPane(string paneId);
}
