/*
 * Checks SelectionManager's replace and clear behaviour and the SelectionChanged events it raises.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using Alrinor.Sprout.Core.Modularity;
using Alrinor.Sprout.Windows.Components.Contracts;
using Caliburn.Micro;
using Xunit;

namespace Alrinor.Sprout.Interactivity.Tests
{
    public class SelectionManagerTests
    {
        /// <summary>
        /// Installs, through the static ServiceProvider, a locator over a container holding one
        /// EventAggregator before the parameterless manager is made; each call replaces the
        /// provider, so tests don't share an aggregator.
        /// </summary>
        private static SelectionManager CreateManager()
        {
            var container = new CompositionContainer(new AggregateCatalog());
            container.ComposeExportedValue<IEventAggregator>(new EventAggregator());
            var locator = new ServiceLocator(container);
            ServiceProvider.SetProvider(() => locator);
            return new SelectionManager();
        }

        [Fact]
        public void Select_replaces_the_selection_and_reports_added_and_removed_items()
        {
            var manager = CreateManager();
            var first = new SelectedItem("first");
            var second = new SelectedItem("second");
            var changes = new List<SelectionChangedEventArgs>();
            manager.SelectionChanged += (sender, e) => changes.Add(e);

            manager.Select(this, first);
            manager.Select(this, second);

            Assert.Equal(new[] { second }, manager.SelectedItems);
            Assert.True(manager.IsSingleSelection);
            Assert.Equal(2, changes.Count);
            Assert.Equal(new[] { second }, changes[1].NewItems);
            // The second Select replaces the first item, so its event carries second as new and
            // first as removed.
            Assert.Equal(new[] { first }, changes[1].RemovedItems);
        }

        [Fact]
        public void Clearing_an_empty_selection_raises_nothing()
        {
            var manager = CreateManager();
            var raised = 0;
            manager.SelectionChanged += (sender, e) => raised++;

            manager.ClearSelection();
            manager.Select(this, new SelectedItem("item"));
            manager.ClearSelection();

            Assert.True(manager.IsEmpty);
            // The first ClearSelection finds nothing selected and raises no event, which leaves
            // one event for the Select and one for the final clear.
            Assert.Equal(2, raised);
        }
    }
}
