namespace Alrinor.Sprout.Windows.Components.Geospatial.Tools
{
    using System;
    using System.Collections.Generic;
    using System.Threading.Tasks;
    using Caliburn.Micro;
    using ComponentModel;
    using Geomatics.Geospatial.Csw;
    using Properties;
    using ViewModels;
    using Windows;
    using Sprout.Windows.UserControls.TaskDialog;

    /// <summary>
    /// Represents a user interface for catalog searches.
    /// </summary>
    public sealed class CatalogueServiceSearchViewModel : Screen
    {
        #region Fields

        private string catalog;
        private int currentPosition;
        private int maxRecords;
        private int maxRequestRecords;
        private int nextPosition;
        private string searchText;
        private CswRecordViewModel selectedRecord;
        private CswServer cswServer;
        private readonly BindableCollection<CswRecordViewModel> records;
        private readonly object searchLock = new object();
        private Task searchTask = Task.FromResult(0);

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="CatalogueServiceSearchViewModel" /> type.
        /// </summary>
        public CatalogueServiceSearchViewModel()
        {
            // This is the default catalogue address shown before the user picks a server.
            this.catalog = "http://localhost:8080";
            this.currentPosition = 1;
            this.maxRequestRecords = 10;
            // This is the first position plus one page of 10, matching the initial state before
            // any server reply.
            this.nextPosition = 11;
            this.records = new BindableCollection<CswRecordViewModel>();
            this.DisplayName = Resources.CatalogueServiceSearch_DisplayName;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets a value indicating whether the records can display the first record.
        /// </summary>
        public bool CanGoToFirstRecord
        {
            get
            {
                // All navigation guards require a catalogue address and an initialized server.
                if (!this.CanSearch)
                {
                    return false;
                }

                return this.currentPosition > 1;
            }
        }

        /// <summary>
        /// Gets a value indicating whether the records can display the last record.
        /// </summary>
        public bool CanGoToLastRecord
        {
            get
            {
                if (!this.CanSearch)
                {
                    return false;
                }

                // For example, position 31 with 10 per request and 47 matches gives 41 <= 47, so
                // true.
                return this.currentPosition + this.maxRequestRecords <= this.maxRecords;
            }
        }

        /// <summary>
        /// Gets a value indicating whether the records can display the next record.
        /// </summary>
        public bool CanGoToNextRecord
        {
            get
            {
                if (!this.CanSearch)
                {
                    return false;
                }

                // maxRecords is 0 until the first search returns, so this stays false until then.
                return this.nextPosition <= this.maxRecords;
            }
        }

        /// <summary>
        /// Gets a value indicating whether the records can display the previous record.
        /// </summary>
        public bool CanGoToPreviousRecord
        {
            get
            {
                if (!this.CanSearch)
                {
                    return false;
                }

                // With 10 per request, this is true only from position 11 onward.
                return this.currentPosition - this.maxRequestRecords >= 1;
            }
        }

        /// <summary>
        /// Gets a value indicating whether the catalogue server can be initialized.
        /// </summary>
        public bool CanInitializeCswServer => !string.IsNullOrEmpty(this.Catalog);

        /// <summary>
        /// Gets a value indicating whether the records can be searched.
        /// </summary>
        public bool CanSearch
        {
            get
            {
                if (string.IsNullOrEmpty(this.Catalog))
                {
                    return false;
                }

                // CswServer is set only by initialization, so searching is possible only after a
                // successful InitializeCswServer.
                return this.CswServer != null;
            }
        }

        /// <summary>
        /// Gets or sets the metadata server.
        /// </summary>
        public string Catalog
        {
            get
            {
                return this.catalog;
            }

            set
            {
                // An unchanged value returns early, which avoids a needless full Refresh.
                if (string.Equals(this.catalog, value))
                {
                    return;
                }

                this.catalog = value;
                // Refresh re-evaluates CanInitializeCswServer and the search guards, which all
                // depend on Catalog.
                this.Refresh();
            }
        }

        /// <summary>
        /// Gets or sets the CSW server.
        /// </summary>
        public CswServer CswServer
        {
            get
            {
                return this.cswServer;
            }

            private set
            {
                this.cswServer = value;
            }
        }

        /// <summary>
        /// Gets or sets the position of the current record.
        /// </summary>
        public int CurrentPosition
        {
            get
            {
                return this.currentPosition;
            }

            set
            {
                if (this.currentPosition == value)
                {
                    return;
                }

                this.currentPosition = value;
                this.NotifyOfPropertyChange(nameof(this.currentPosition));
            }
        }

        /// <summary>
        /// Gets or sets the maximum number of records to return.
        /// </summary>
        public int MaxRecords
        {
            get
            {
                return this.maxRecords;
            }

            set
            {
                if (this.maxRecords == value)
                {
                    return;
                }

                this.maxRecords = value;
                this.NotifyOfPropertyChange(nameof(this.maxRecords));
            }
        }

        /// <summary>
        /// Gets or sets the maximum number of records to request.
        /// </summary>
        public int MaxRequestRecords
        {
            get
            {
                return this.maxRequestRecords;
            }

            set
            {
                if (this.maxRequestRecords == value)
                {
                    return;
                }

                this.maxRequestRecords = value;
                this.NotifyOfPropertyChange(nameof(this.maxRequestRecords));
            }
        }

        /// <summary>
        /// Gets or sets the position of the next record.
        /// </summary>
        public int NextPosition
        {
            get
            {
                return this.nextPosition;
            }

            set
            {
                if (this.nextPosition == value)
                {
                    return;
                }

                this.nextPosition = value;
                this.NotifyOfPropertyChange(nameof(this.nextPosition));
            }
        }

        /// <summary>
        /// Gets the records of the search.
        /// </summary>
        public BindableCollection<CswRecordViewModel> Records => this.records;

        /// <summary>
        /// Gets a description of the results.
        /// </summary>
        public string RecordsDescription
        {
            get
            {
                if (!this.CanSearch)
                {
                    return string.Empty;
                }

                // The upper bound is capped at the total. For example, position 41, 10 per request
                // and 47 matches gives 41, 47, 47.
                return string.Format(Resources.CatalogueServiceSearch_ResultsFormat,
                    this.currentPosition,
                    Math.Min(this.currentPosition + this.maxRequestRecords, this.maxRecords),
                    this.maxRecords);
            }
        }

        /// <summary>
        /// Gets or sets the text of the search.
        /// </summary>
        public string SearchText
        {
            get
            {
                return this.searchText;
            }

            set
            {
                if (string.Equals(this.searchText, value))
                {
                    return;
                }

                this.searchText = value;
                this.NotifyOfPropertyChange(nameof(this.searchText));
                // Every change to the text starts a new search from the first record.
                this.Search();
            }
        }

        /// <summary>
        /// Gets or sets the selected record.
        /// </summary>
        public CswRecordViewModel SelectedRecord
        {
            get
            {
                return this.selectedRecord;
            }

            set
            {
                if (object.Equals(this.selectedRecord, value))
                {
                    return;
                }

                this.selectedRecord = value;
                this.NotifyOfPropertyChange(nameof(this.selectedRecord));
            }
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Go to the first record.
        /// </summary>
        public void GoToFirstRecord()
        {
            this.currentPosition = 1;
            this.SearchInternal();
        }

        /// <summary>
        /// Go to the last record.
        /// </summary>
        public void GoToLastRecord()
        {
            // This starts one page before the end, never below 1. For example, 47 matches with 10
            // per request gives position 38, and 6 matches gives 1.
            this.currentPosition = Math.Max(this.maxRecords - this.maxRequestRecords + 1, 1);
            this.SearchInternal();
        }

        /// <summary>
        /// Go to the next record.
        /// </summary>
        public void GoToNextRecord()
        {
            // nextPosition is the value the server reported in the last GetRecords call.
            this.currentPosition = this.nextPosition;
            this.SearchInternal();
        }

        /// <summary>
        /// Go to the previous record.
        /// </summary>
        public void GoToPreviousRecord()
        {
            // Steps back one page and clamps at the first record. For example, position 5 with 10
            // per request goes to 1.
            this.currentPosition = Math.Max(this.currentPosition - this.maxRequestRecords, 1);
            this.SearchInternal();
        }

        /// <summary>
        /// Initializes the CSW server.
        /// </summary>
        public void InitializeCswServer()
        {
            // Initialization contacts the server, so it runs on a worker task rather than the
            // calling thread. Errors are reported from InitializeCswServerInternal's catch.
            Task.Factory.StartNew(this.InitializeCswServerInternal);
        }

        /// <summary>
        /// Executes when the cancel command is selected.
        /// </summary>
        public void OnCancel()
        {
            this.CloseScreen(false);
        }

        /// <summary>
        /// Search.
        /// </summary>
        public void Search()
        {
            // A new search always restarts at the first record.
            this.currentPosition = 1;
            this.SearchInternal();
        }

        #endregion

        #region Private methods

        private void InitializeCswServerInternal()
        {
            try
            {
                using (BusyManager.Instance.GetTicket(typeof(CatalogueServiceSearchViewModel), "Searching..."))
                {
                    // The field is set directly because the SearchText setter would start a
                    // search. Here the search is started explicitly once the server has been
                    // initialized.
                    this.searchText = string.Empty;
                    // The catalogue address is passed for both constructor arguments.
                    this.CswServer = new CswServer(this.catalog, this.catalog);
                    this.CswServer.Initialize();
                    // Search resets the position to 1 and queues the query on another task. The
                    // busy ticket here therefore covers only the initialization.
                    this.Search();
                }
            }
            catch (Exception er)
            {
                // Clearing the server makes CanSearch false, which disables navigation and empties
                // RecordsDescription after a failed connection.
                this.CswServer = null;
                this.searchText = null;
                TaskDialog.ShowError(er.Message);
            }
        }

        private void SearchInternal()
        {
            // Each navigation or search queues its own background query after the previous one.
            // The fields it reads are the values at the time the task runs.
            lock (this.searchLock)
            {
                this.searchTask = this.searchTask.ContinueWith(t => this.SearchInternalBackground(), TaskScheduler.Default);
            }
        }

        private void SearchInternalBackground()
        {
            try
            {
                // Searches requested before a server exists, for example by typing before
                // connecting, do nothing.
                if (this.CswServer != null)
                {
                    using (BusyTicket busyTicket = BusyManager.Instance.GetTicket(typeof(CatalogueServiceSearchViewModel), "Searching..."))
                    {
                        List<CswRecord> records = null;
                        // GetRecords fills the record list and writes the server's next start
                        // position and total match count straight into the fields through ref.
                        // Those fields bypass their setters, so no change notification is raised
                        // here. If records comes back null, the foreach below throws and the catch
                        // shows the error.
                        this.CswServer.GetRecords(this.SearchText,
                            this.currentPosition,
                            this.maxRequestRecords,
                            out records,
                            out this.nextPosition,
                            out this.maxRecords);

                        // The appender groups the clear and the adds on Records and finishes them
                        // when it is disposed, before Refresh runs.
                        using (var appender = new Alrinor.Sprout.ComponentModel.BindableCollectionAppender<CswRecordViewModel>(this.Records))
                        {
                            appender.Clear();

                            foreach (var record in records)
                            {
                                appender.Add(new CswRecordViewModel(record));
                            }
                        }

                        // Refresh raises change notification for every property. The Can* guards
                        // and RecordsDescription depend on nextPosition and maxRecords, which
                        // GetRecords just changed without notifying.
                        this.Refresh();
                    }
                }
            }
            catch (Exception er)
            {
                TaskDialog.ShowError(er.Message);
            }
        }

        #endregion
    }
}
