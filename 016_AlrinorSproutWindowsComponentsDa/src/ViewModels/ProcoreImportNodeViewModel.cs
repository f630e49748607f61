/*
 * Presents a Procore service view model as a special import action through a single download
 * command. Executing the command calls the inherited Download with the captured document context
 * and a callback, while the inherited CanDownload controls when the command is enabled. Each
 * directory name passed to the callback becomes a NavigateToPathRequested event raised on the UI
 * thread. The ISpecialImportAction members simply forward to DownloadCommand and DownloadText.
 */
using System;
using System.Windows.Input;
using Caliburn.Micro;
using Alrinor.Sprout.Service.Contracts.Procore;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.Data.Properties;
using Alrinor.Sprout.Windows.Components.Tools.Procore.ViewModels;
using Alrinor.Sprout.Windows.Controls.Telerik;

namespace Alrinor.Sprout.Windows.Components.Data.ViewModels
{
  internal sealed class ProcoreImportNodeViewModel : ProcoreServiceViewModel, INavigateToPathEmitter, ISpecialImportAction
  {
    private string downloadText;
    private readonly DelegateCommand downloadCommand;

    public ProcoreImportNodeViewModel(IDocumentContext documentContext, IProcoreClient procoreClient)
      : base(procoreClient)
    {
      this.downloadText = Properties.Resources.AlrinorExchangeNodeViewModel_SelectedMessage_Download;
      if (documentContext == null)
        throw new ArgumentNullException("documentContext");
      // documentContext must be non-null because the command closure reuses it on every download;
      // the check above throws before the command is built.
      this.downloadCommand = new DelegateCommand((Action<object>) (o => this.Download(documentContext, (Action<string>) (s => this.StartNavigateTo(s)))), new Func<object, bool>(base.CanDownload));
    }

    public event EventHandler<NavigateToPathEventArgs> NavigateToPathRequested;

    public DelegateCommand DownloadCommand
    {
      get
      {
        return this.downloadCommand;
      }
    }

    public string DownloadText
    {
      get
      {
        return this.downloadText;
      }
      private set
      {
        // The caption is stored and announced only when it differs from the current text.
        if (!(value != this.downloadText))
          return;
        this.downloadText = value;
        this.NotifyOfPropertyChange("閼");
        this.NotifyOfPropertyChange("閼");
      }
    }

    ICommand ISpecialImportAction.Command
    {
      get
      {
        return this.DownloadCommand;
      }
    }

    string ISpecialImportAction.Text
    {
      get
      {
        return this.DownloadText;
      }
    }

    private void StartNavigateTo(string directoryName)
    {
      // The handler is read on the UI thread and the event is skipped when nothing has subscribed
      // before a download completes.
      Caliburn.Micro.Execute.OnUIThread(() =>
      {
        // Copying the event to a local keeps the null check and the call on the same delegate,
        // even if a handler unsubscribes in between.
        EventHandler<NavigateToPathEventArgs> handler = this.NavigateToPathRequested;
        if (handler != null)
          handler(this, new NavigateToPathEventArgs(directoryName));
      });
    }
  }
}
