/*
 * Turns a Bentley ProjectWise service view model into a special import action with a single
 * download command. The command runs the inherited Download with the document context and a
 * callback, and the inherited CanDownload decides when it is enabled. When the callback receives a
 * directory name, StartNavigateTo raises NavigateToPathRequested so a listener can open that path.
 * The explicit ISpecialImportAction members expose the same command and caption as the public
 * properties.
 */
using System;
using System.Windows.Input;
using Caliburn.Micro;
using Alrinor.Sprout.Service.Contracts.BentleyWSG;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.Data.Properties;
using Alrinor.Sprout.Windows.Components.Tools.BentleyProjectWise.ViewModels;
using Alrinor.Sprout.Windows.Controls.Telerik;

namespace Alrinor.Sprout.Windows.Components.Data.ViewModels
{
  internal class BentleyProjectWiseImportNodeViewModel : BentleyProjectWiseServiceViewModel, INavigateToPathEmitter, ISpecialImportAction
  {
    private string downloadText;
    private readonly DelegateCommand downloadCommand;

    public BentleyProjectWiseImportNodeViewModel(
      IDocumentContext documentContext,
      IBentleyWSGClient bentleyWebServicesGatewayClient)
      : base(bentleyWebServicesGatewayClient)
    {
      this.downloadText = Properties.Resources.AlrinorExchangeNodeViewModel_SelectedMessage_Download;
      if (documentContext == null)
        throw new ArgumentNullException("documentContext");
      // The lambda captures documentContext, which is why the null check comes first: a null
      // context stops construction before any command exists.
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
        // An unchanged caption returns early, so no property-change notification is raised.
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
        // Callers through the interface get the same command instance as view bindings, so both
        // see the same enabled state.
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
      // Marshals to the UI thread because the download callback may arrive on a worker thread;
      // with no subscriber the event is skipped.
      Caliburn.Micro.Execute.OnUIThread(() => this.NavigateToPathRequested?.Invoke(this, new NavigateToPathEventArgs(directoryName)));
    }
  }
}
