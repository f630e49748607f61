/*
 * Keeps a tree of view models that mirrors a project's operation audit log, and builds a report
 * from it on request. When activated while not subscribed, it takes the project document context,
 * builds one child node per cached audit entry, and subscribes to the history's change events.
 * Executed or redone operations then append a node, and undone ones remove it by id. A
 * project-deactivating message, or closing the screen, unsubscribes and clears the flag, so a
 * later activation subscribes and rebuilds again.
 */
namespace Alrinor.Sprout.Windows.Components.Tools.AuditLog.ViewModels {
  using System;
  using System.Collections.Generic;
  using System.Linq;
  using Caliburn.Micro;
  using Alrinor.Sprout.Core.Modularity;
  using Alrinor.Sprout.Dom;
  using Alrinor.Sprout.Dom.Cache;
  using Alrinor.Sprout.Model.Cache;
  using Alrinor.Sprout.Operations.Contracts;
  using Alrinor.Sprout.Reporting;
  using Alrinor.Sprout.Utility.Events;
  using Alrinor.Sprout.Windows.Components.Contracts;
  using Alrinor.Sprout.Windows.Components.Contracts.CommandParameters;
  using Alrinor.Sprout.Windows.Components.ContextMenu;
  using Alrinor.Sprout.Windows.ViewModels;
  using Alrinor.Sprout.Workspace.Project;
  using Alrinor.Sprout.Workspace.Session;
  using Alrinor.Sprout.Workspace;

  internal sealed class AuditLogViewModel : Screen, IWeakEventListener<OperationHistoryChangedEventArgs>, IWeakEventListener<ProjectDeactivatingEventArgs>
  {
    /// <summary>
    /// Its children decide MultipleReportsAvailable, and it is created with OpenAuditLogReport as
    /// its callback.
    /// </summary>
    private NodeViewModel<ContextMenuItemViewModel> auditLogReportMenuItem;

    private IDocumentContext documentContext;
    private DomainItemViewModelContext domainItemViewModelContext;
    /// <summary>
    /// Guards OnActivate against subscribing twice and rebuilding a list that events already keep
    /// current.
    /// </summary>
    private bool historyEventsSubscribed;
    private string searchText;

    /// <summary>
    /// The root node only holds an empty base view model; the audit entries live in its Children.
    /// </summary>
    public NodeViewModel AuditLogEntries { get; } = new NodeViewModel<Alrinor.Sprout.ComponentModel.ViewModels.IBaseViewModel>(new Alrinor.Sprout.ComponentModel.ViewModels.BaseViewModel(string.Empty));

    public NodeViewModel<ContextMenuItemViewModel> AuditLogReportMenuItem
    {
      get
      {
        return this.auditLogReportMenuItem;
      }

      set
      {
        if (this.auditLogReportMenuItem != value)
        {
          this.auditLogReportMenuItem = value;

          // MultipleReportsAvailable reads this item's children, so bindings must re-read it when
          // the item is replaced.
          this.NotifyOfPropertyChange(nameof(this.MultipleReportsAvailable));
          this.NotifyOfPropertyChange(nameof(this.CanOpenAuditLogReport));
        }
      }
    }

    public bool CanOpenAuditLogReport
    {
      get
      {
        return this.AuditLogEntries.HasItems;
      }
    }

    public bool MultipleReportsAvailable
    {
      get
      {
        // If the item or its Children is null, the lifted comparison of a null int? with 0 yields
        // false.
        return this.AuditLogReportMenuItem?.Children?.Count > 0;
      }
    }

    public string SearchText
    {
      get
      {
        return this.searchText;
      }

      set
      {
        if (this.searchText != value)
        {
          this.searchText = value;
          this.NotifyOfPropertyChange();
        }
      }
    }

    void IWeakEventListener<OperationHistoryChangedEventArgs>.Listen(object sender, OperationHistoryChangedEventArgs message)
    {
      // Any mode other than Execute, Redo or Undo leaves the list unchanged.
      switch (message.Mode)
      {
        case OperationMode.Execute:
        case OperationMode.Redo:
          this.AddOperation(message.AuditLogEntry);
          break;
        case OperationMode.Undo:
          this.RemoveOperation(message.AuditLogEntry);
          break;
      }
    }

    void IWeakEventListener<ProjectDeactivatingEventArgs>.Listen(object sender, ProjectDeactivatingEventArgs message)
    {
      // The context is null if no activation ever found a project document context.
      if (this.domainItemViewModelContext != null)
      {
        this.domainItemViewModelContext.DocumentContext.Catalog.History.OperationHistoryChanged.Unsubscribe(this);
      }

      this.historyEventsSubscribed = false;
    }

    protected override void OnActivate()
    {
      base.OnActivate();

      if (this.historyEventsSubscribed)
      {
        return;
      }

      IDocumentContext projectDocumentContext;
      // Without a project context nothing is set up and the flag stays false, so the next
      // activation tries again.
      if (ServiceProvider.Current.GetExport<IDocumentContextManager>().Value.TryGetProjectDocumentContext(out projectDocumentContext))
      {
        this.documentContext = projectDocumentContext;

        this.domainItemViewModelContext = DomainItemViewModelContextProvider.Instance.GetViewModelContext(projectDocumentContext);

        var auditLogHistory = projectDocumentContext.QueryCache.OperationAuditLogHistory;

        // Going through the property setter raises the change notifications for both dependent
        // properties.
        this.AuditLogReportMenuItem = EntityContextMenuFactory.NewAuditLogReportMenuItem(this.documentContext, this.OpenAuditLogReport);

        projectDocumentContext.Catalog.History.OperationHistoryChanged.Subscribe(this);
        this.historyEventsSubscribed = true;

        // The project's deactivation resets the flag, so the next activation subscribes to the
        // project then open.
        SessionManager.Instance.ActiveSession?.ProjectManager.EventAggregator.Subscribe(this);

        // Clears the children and refills them from the cached history, so it also resets any
        // earlier list.
        this.CreateAuditLogViewModels(auditLogHistory);
      }
    }

    protected override void OnDeactivate(bool close)
    {
      base.OnDeactivate(close);

      // Only a closing deactivation unsubscribes. A plain deactivation keeps events flowing, so
      // the list stays current while the screen is hidden.
      if (close)
      {
        // With no active session, nothing is unsubscribed and the flag stays set.
        if (SessionManager.Instance.HasActiveSession)
        {
          if (this.historyEventsSubscribed)
          {
            var context = this.domainItemViewModelContext;
            if (context != null)
            {
              context.DocumentContext.Catalog.History.OperationHistoryChanged.Unsubscribe(this);
            }

            this.historyEventsSubscribed = false;
            this.domainItemViewModelContext = null;
          }
        }
      }
    }

    private void AddOperation(OperationAuditLogEntry operationAuditLogEntry)
    {
      OperationBaseViewModel operationBaseViewModel = OperationViewModelFactory.CreateViewModel(this.domainItemViewModelContext, operationAuditLogEntry);
      this.AuditLogEntries.Children.Add(new NodeViewModel<OperationBaseViewModel>(operationBaseViewModel));
      this.OnAuditLogEntriesChanged();
    }

    private void CreateAuditLogViewModels(ICollectionCacheRule<OperationAuditLogEntry> auditLogHistory)
    {
      // The using declaration disposes the appender when the method returns, after all children
      // have been added.
      using var children = new NodeViewModelListAppender(this.AuditLogEntries.Children);

      children.Clear();
      foreach (var entry in auditLogHistory)
      {
        var operationBaseViewModel = OperationViewModelFactory.CreateViewModel(
          this.domainItemViewModelContext,
          entry);

        // Entries for which the factory returns no view model get no node.
        if (operationBaseViewModel != null)
        {
          children.Add(new NodeViewModel<OperationBaseViewModel>(operationBaseViewModel));
        }
      }

      this.OnAuditLogEntriesChanged();
    }

    private (List<DateTime>, List<string>, List<string>) GetLogEntriesForReport()
    {
      var time = new List<DateTime>();
      var operationNames = new List<string>();
      var details = new List<string>();
      // Newest entries come first, for example 10:00 before 09:00. Children that are not
      // operations get a null key, which sorts last in descending order, and are skipped below.
      // The three lists stay parallel, so index i in each describes the same entry.
      foreach (var child in this.AuditLogEntries.Children.OrderByDescending(x => (x.ValueViewModel as OperationBaseViewModel)?.DateTime))
      {
        if (child.ValueViewModel is OperationBaseViewModel operationBaseViewModel)
        {
          time.Add(operationBaseViewModel.DateTime);
          operationNames.Add(operationBaseViewModel.OperationName.Value);
          details.Add(operationBaseViewModel.Details.Value);
        }
      }

      return (time, operationNames, details);
    }

    private void OnAuditLogEntriesChanged()
    {
      this.NotifyOfPropertyChange(nameof(this.CanOpenAuditLogReport));
    }

    private void OpenAuditLogReport(string reportName)
    {
      // Shows the wait cursor while the report is prepared; it is meant to clear once the
      // application is idle again.
      WaitCursor.ShowWaitUntilIdle();
      var arguments = CommandParametersFactory.NewAuditLogReportParameters(this.documentContext, reportName);
      var (time, operationNames, details) = this.GetLogEntriesForReport();
      arguments.ShowReport(ReportFactory.GetAuditLogReportParameters(time, operationNames, details));
    }

    private void RemoveOperation(OperationAuditLogEntry auditLogEntry)
    {
      // Finds the node by the audit entry's Id rather than by reference, since the undo message
      // carries the entry, not the node.
      this.AuditLogEntries.Children.RemoveById(auditLogEntry.Id);
      this.OnAuditLogEntriesChanged();
    }
  }
}
