/*
 * Shows the archive category of the project navigator and leaves the tree contents to an
 * ArchiveTreeBuilder that it creates and owns. When the model changes, the tree is created or
 * updated on a background task, with the run timed and logged at Info level and errors logged by a
 * continuation. ArchiveRoot and Clear both pass straight through to that same builder.
 */
namespace Alrinor.Sprout.Windows.Components.ProjectNavigator.Archive
{
    using System;
    using System.Threading.Tasks;
    using Caliburn.Micro;
    using Alrinor.Sprout.Extensions;
    using Alrinor.Sprout.Interactivity;
    using Alrinor.Sprout.Utility;
    using Alrinor.Sprout.Windows.Components.Contracts;
    using Alrinor.Sprout.Windows.Components.ProjectNavigator.ViewModels;
    using NLog;

    /// <summary>
    /// The Archive model.
    /// </summary>
    public sealed class ArchiveDataViewModel : NavigatorCategoryBase
    {
        private static readonly Logger Logger = NLog.LogManager.GetCurrentClassLogger();
        private readonly ArchiveTreeBuilder archiveTreeBuilder;
        private Predicate<object> filter;

        public ArchiveDataViewModel()
            : base(Properties.Resources.Navigator_Header_Archive)
        {
            this.archiveTreeBuilder = new ArchiveTreeBuilder();
        }

        public RootContainerViewModel ArchiveRoot => this.archiveTreeBuilder.ArchiveRoot;

        public Predicate<object> Filter
        {
            get
            {
                return this.filter;
            }  
            set
            {
                // The static Equals handles nulls, and delegate equality compares target and
                // method, so setting an equal predicate raises no change notification.
                if (Equals(value, this.filter))
                {                    
                    return;                  
                }

                this.filter = value;
                this.NotifyOfPropertyChange(nameof(this.Filter));
            }
        }

        public override void Clear() 
            => this.archiveTreeBuilder.Clear();
        
        /// <summary>
        /// Returns before the tree is built, and message and context are captured by the closure
        /// and used later on a worker thread.
        /// </summary>
        protected override void ModelChanged(ModelChangedEventArgs message, IDocumentContext context)
        {
            // Create an update task as background task
            Task.Factory
                .StartNew(() =>
                {
                    Action treeBuild = () =>
                        {
                            this.archiveTreeBuilder.CreateOrUpdateTrees(message, context);
                        };

                    // The log label is built from message.Reload followed by the text " reload".
                    Sprout.Utility.Diagnostics.ExecuteAndLogTime(treeBuild, $"{message.Reload} reload", Logger, LogLevel.Info);
                })
                .ContinueWithErrorLogging();
        }
    }
}
