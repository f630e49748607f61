using System;
using System.Threading.Tasks;

using Alrinor.Sprout.Core.Modularity;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Interactivity;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.ProjectNavigator.ViewModels;

using NLog;

// ReSharper disable ArrangeThisQualifier

namespace Alrinor.Sprout.Windows.Components.ProjectNavigator.Library
{
    /// <summary>
    /// DataViewModel of the tabular view.
    /// </summary>
    public sealed class LibraryDataViewModel : NavigatorCategoryBase
    {
        #region Static Fields
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();
        /// <summary>
        /// The builder owns the trees: LibraryRoot and Clear both go to it.
        /// </summary>
        private readonly LibraryTreeBuilder libraryTreeBuilder;
        private Predicate<object> filter;
        #endregion

        public LibraryDataViewModel()
            : base(Properties.Resources.Navigator_Header_Library)
        {
            this.libraryTreeBuilder = new LibraryTreeBuilder();
        }
        #region Public Properties

        /// <summary>
        /// Filter of the tabular view.
        /// </summary>
        public Predicate<object> Filter
        {
            get => this.filter;
            set
            {
                // Reference equality, so setting the same delegate again raises no PropertyChanged
                // and the view is not refiltered.
                if (value == this.filter)
                {
                    return;
                }

                this.filter = value;
                this.NotifyOfPropertyChange(nameof(this.Filter));
            }
        }
        /// <summary>
        /// Gets the library root.
        /// </summary>
        public RootContainerViewModel LibraryRoot => this.libraryTreeBuilder.LibraryRoot;
        #endregion
        #region Public Methods and Operators

        /// <summary>
        /// Clears the dataTreeBuilder.
        /// </summary>
        public override void Clear()
        {
            // Only the builder's trees are cleared; Filter keeps its value.
            this.libraryTreeBuilder.Clear();
        }
        #endregion

        #region Methods

        /// <summary>
        /// Triggered when the model of the MainViewModel has changed.
        /// </summary>
        /// <param name="message">
        /// The EventArgs of the ModelChanged event.
        /// </param>
        /// <param name="context">
        /// The Document context.
        /// </param>
        protected override void ModelChanged(ModelChangedEventArgs message, IDocumentContext context)
        {
            // The rebuild runs on a thread-pool task, so ModelChanged returns at once and the UI
            // thread is not blocked while trees are built.
            Task.Factory.StartNew(() =>
            {
                Action changedModelAction = null;
                if (changedModelAction == null)
                {
                    changedModelAction = () => this.libraryTreeBuilder.CreateOrUpdateTrees(message, context);
                }

                // The log entry names the message's Reload value, so timings of different kinds of
                // change can be told apart.
                Sprout.Utility.Diagnostics.ExecuteAndLogTime(changedModelAction, $"Creation of data trees after {message.Reload}", Logger, LogLevel.Info);
            })
               .ContinueWithErrorLogging();
        }

        #endregion
    }
}
