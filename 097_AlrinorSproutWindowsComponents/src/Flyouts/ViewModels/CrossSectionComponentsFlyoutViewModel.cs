/*
 * Builds the flyout's rows by grouping cross-section components by their road element's name. Each
 * activation refills Items with one row per name, carrying the summed point count, while a busy
 * ticket is held. Deactivation clears the rows, so the next activation rebuilds them from the
 * component list given at construction.
 */
using Caliburn.Micro;
using Alrinor.Sprout.ComponentModel;
using Alrinor.Sprout.Dom.Infrastructure.Road;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.ViewModels;
using System.Collections.Generic;
using System.Linq;

namespace Alrinor.Sprout.Windows.Components.Flyouts.ViewModels
{
    public sealed class CrossSectionComponentsFlyoutViewModel : Screen, IInfoFlyoutViewModel
    {
        public CrossSectionComponentsFlyoutViewModel(List<ICrossSectionComponent> components,
            bool displayCenterlineColumn = true)
        {
            // The caller's list is held by reference, so changes made to it before activation
            // appear in the rebuilt rows.
            this.components = components;
            this.DisplayCenterlineColumn = displayCenterlineColumn;
        }

        public BindableCollection<RoadCrossSectionComponentViewModel> Items { get; } = new BindableCollection<RoadCrossSectionComponentViewModel>();

        public bool DisplayCenterlineColumn
        {
            get => _displayCenterlineColumn;
            set => _displayCenterlineColumn = value;
        }

        #region IInfoFlyoutViewModel

        /// <summary>
        /// Nothing is done here; the rows are released in OnDeactivate instead.
        /// </summary>
        void IInfoFlyoutViewModel.OnClose()
        {
        }

        protected override void OnDeactivate(bool close)
        {
            this.Items.Clear();
            base.OnDeactivate(close);
        }

        #endregion

        #region Screen

        protected override void OnActivate()
        {
            base.OnActivate();
            using (BusyManager.Instance.GetTicket(typeof(CrossSectionComponentsFlyoutViewModel), BusyStrings.Initializing))
                this.Initialize();
        }

        #endregion

        #region Private Methods

        private void Initialize()
        {
            // An empty list leaves Items empty, since deactivation already cleared it.
            if (this.components.Count == 0)
                return;
            using (var itemsModifier = new BindableCollectionAppender<RoadCrossSectionComponentViewModel>(this.Items))
            {
                itemsModifier.Clear();
                // Sorting before grouping puts the rows in name order. Components without a road
                // element share a null key and form one group, which sorts first. For example, A(3
                // points), A(2) and B(4) give row A with 5 and row B with 4.
                foreach (IGrouping<string, ICrossSectionComponent> crossSectionComponents in this.components.OrderBy(o => o.RoadElement?.Name).GroupBy(g => g.RoadElement?.Name))
                {
                    var roadCrossSectionComponentViewModel = new RoadCrossSectionComponentViewModel();
                    roadCrossSectionComponentViewModel.Name = crossSectionComponents.Key;
                    // The first component's road element stands for the whole group, even if other
                    // elements share the same name.
                    roadCrossSectionComponentViewModel.RoadElement = crossSectionComponents.FirstOrDefault()?.RoadElement;
                    roadCrossSectionComponentViewModel.NumberOfPoints = crossSectionComponents.Sum(i => i.Points.Count);
                    itemsModifier.Add(roadCrossSectionComponentViewModel);
                }
            }
        }

        #endregion

        #region Private Fields

        private readonly List<ICrossSectionComponent> components;
        /// <summary>
        /// The constructor always overwrites this value, and its own default is true.
        /// </summary>
        private bool _displayCenterlineColumn = false;

        #endregion
    }
}
