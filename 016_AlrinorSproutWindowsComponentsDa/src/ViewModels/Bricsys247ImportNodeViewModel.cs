/*
 * Adapts a Bricsys 24/7 service view model to the special import action contract. The constructor
 * builds one command that calls the inherited Download with the document context and a navigation
 * callback, and uses the inherited CanDownload for enablement. When the callback receives a folder
 * name, StartNavigateTo raises NavigateToPathRequested. The interface members return the same
 * command and text as DownloadCommand and DownloadText.
 */
using System;
using System.Windows.Input;
using Caliburn.Micro;
using Alrinor.Sprout.Service.Contracts.Bricsys247;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.Data.Properties;
using Alrinor.Sprout.Windows.Components.Tools.Bricsys247.ViewModels;
using Alrinor.Sprout.Windows.Controls.Telerik;

namespace Alrinor.Sprout.Windows.Components.Data.ViewModels
{
  internal class Bricsys247ImportNodeViewModel : Bricsys247ServiceViewModel, INavigateToPathEmitter, ISpecialImportAction
  {
    private string downloadText;
    private readonly DelegateCommand downloadCommand;

    public Bricsys247ImportNodeViewModel(
      IDocumentContext documentContext,
      IBricsys247Client bricsys247Client)
      : base(bricsys247Client)
    {
      // The caption starts as the shared download resource text and can only be changed through
      // the private setter.
      this.downloadText = Properties.Resources.AlrinorExchangeNodeViewModel_SelectedMessage_Download;
      if (documentContext == null)
        throw new ArgumentNullException("documentContext");
      // The command holds on to documentContext for every execution, so a null context is rejected
      // here rather than when the command is clicked.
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
        // Assigning the current value returns early without raising notifications.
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
      // Handlers run on the UI thread; the event is skipped when nothing has subscribed.
      Caliburn.Micro.Execute.OnUIThread(() => this.NavigateToPathRequested?.Invoke(this, new NavigateToPathEventArgs(directoryName)));
    }
  }
}
