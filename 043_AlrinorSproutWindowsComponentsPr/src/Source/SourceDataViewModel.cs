/*
 * Presents a source category in a project navigator. It owns a tree builder, exposes that
 * builder's root, and holds a filter predicate that raises a change notification when it is
 * replaced. Each model change rebuilds or updates the trees on a background task, and Clear hands
 * off to the builder.
 */
using System;
using System.Threading.Tasks;

using JetBrains.Annotations;

using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Interactivity;
using Alrinor.Sprout.Windows.Components.Contracts;

using NLog;

namespace Alrinor.Sprout.Windows.Components.ProjectNavigator.Source
{
    public sealed class SourceDataViewModel : Alrinor.Sprout.Windows.Components.ProjectNavigator.ViewModels.NavigatorCategoryBase
    {
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();
        private readonly SourceTreeBuilder sourceTreeBuilder;

        private Predicate<object> filter;

        public SourceDataViewModel()
            : base(Properties.Resources.Navigator_Header_Source)
        {
            this.sourceTreeBuilder = new SourceTreeBuilder();
        }

        public Predicate<object> Filter
        {
            get { return filter; }
            set
            {
                // A value equal to the current filter returns early, so no notification is raised.
                if (Equals(value, filter))
                {
                    return;
                }

                filter = value;
                NotifyOfPropertyChange(() => Filter);
            }
        }

        public Alrinor.Sprout.Windows.Components.ProjectNavigator.ViewModels.RootContainerViewModel SourceRoot
        {
            // Reads the builder's root on every access instead of caching it.
            get { return sourceTreeBuilder.SourceRoot; }
        }

        public override void Clear()
        {
            sourceTreeBuilder.Clear();
        }

        protected override void ModelChanged(ModelChangedEventArgs message, [CanBeNull] IDocumentContext context)
        {
            // The method returns without waiting for the tree update. The update runs through
            // ExecuteAndLogTime, whose message includes the Reload value, at Info level. Failures
            // are passed to ContinueWithErrorLogging.
            Task.Factory
                .StartNew(() => Sprout.Utility.Diagnostics.ExecuteAndLogTime(() => sourceTreeBuilder.CreateOrUpdateTrees(message, context),
                    $"{nameof(message.Reload)} {Alrinor.Sprout.Windows.Components.ProjectNavigator.Properties.Resources.Navigator_Header_Source}: {message.Reload}",
                    Logger, LogLevel.Info))
                .ContinueWithErrorLogging();
        }
    }
}
