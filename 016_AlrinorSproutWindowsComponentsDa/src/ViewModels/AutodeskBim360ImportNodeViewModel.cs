using Caliburn.Micro;
using Alrinor.Sprout.Service.Contracts.AutodeskBim360;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.Data.Properties;
using Alrinor.Sprout.Windows.Components.Tools.AutodeskBIM360.ViewModels;
using Alrinor.Sprout.Windows.Controls.Telerik;
using System;
using System.ComponentModel;
using System.Windows.Input;

namespace Alrinor.Sprout.Windows.Components.Data.ViewModels
{
    /// <summary>
    /// Import destination that downloads the selected items into the open document and then raises
    /// NavigateToPathRequested for the downloaded folder.
    /// </summary>
    internal class AutodeskBim360ImportNodeViewModel : AutodeskBim360ServiceViewModel, INavigateToPathEmitter, ISpecialImportAction, INotifyPropertyChanged
    {
        private string downloadText = Resources.AlrinorExchangeNodeViewModel_SelectedMessage_Download;

        public AutodeskBim360ImportNodeViewModel(IDocumentContext documentContext, IAutodeskBim360Client autodeskBim360Client)
            : base(autodeskBim360Client)
        {
            if (documentContext == null) throw new ArgumentNullException(nameof(documentContext));
            // The document context is captured by the command lambda instead of a field, so the
            // download always targets the context given at construction.
            this.DownloadCommand = new DelegateCommand(_ => this.Download(documentContext, this.StartNavigateTo), this.CanDownload);
        }

        public event EventHandler<NavigateToPathEventArgs> NavigateToPathRequested;

        public DelegateCommand DownloadCommand { get; }

        public string DownloadText
        {
            get => this.downloadText;
            private set
            {
                // Unchanged text raises no notifications; a changed text also refreshes
                // ExportFolderPath because both are shown together.
                if (value == this.downloadText) return;
                this.downloadText = value;
                this.NotifyOfPropertyChange(nameof(this.DownloadText));
#if OTHER_DOMAIN_VERSION
                this.NotifyOfPropertyChange(nameof(this.ExportFolderPath));
#endif
            }
        }

        ICommand ISpecialImportAction.Command => this.DownloadCommand;

        string ISpecialImportAction.Text => this.DownloadText;

        /// <summary>
        /// The download may finish off the UI thread, so the event is marshalled to the dispatcher
        /// before subscribers touch the view.
        /// </summary>
        private void StartNavigateTo(string directoryName) => 
            Execute.OnUIThread(() => 
                this.NavigateToPathRequested?.Invoke(this, new NavigateToPathEventArgs(directoryName)));
    }
}
