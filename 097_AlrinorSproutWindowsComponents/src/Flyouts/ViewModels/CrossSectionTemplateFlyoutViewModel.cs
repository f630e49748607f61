/*
 * Summarizes a cross-section template for a flyout as one row per material, with the total point
 * count of that material's components. Rows are loaded when the screen activates, reloaded when
 * the template changes while the screen is active, and cleared on deactivation, so the list is
 * filled only while the flyout is shown.
 */
using System;
using System.Linq;
using System.Xml.Serialization;
using Caliburn.Micro;
using Alrinor.Sprout.ComponentModel;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Infrastructure.Road;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.ViewModels;
using Alrinor.Sprout.Extensions;
using Telerik.Windows.Controls;

namespace Alrinor.Sprout.Windows.Components.Flyouts.ViewModels
{
    public sealed class CrossSectionTemplateFlyoutViewModel : Screen, IInfoFlyoutViewModel
    {
        private ICrossSectionTemplate crossSectionTemplate;
        private readonly BindableCollection<RoadCrossSectionComponentTemplateViewModel> items;

        public CrossSectionTemplateFlyoutViewModel(ICrossSectionTemplate crossSectionTemplate)
        {
            this.items = new BindableCollection<RoadCrossSectionComponentTemplateViewModel>();

            this.crossSectionTemplate = crossSectionTemplate;
        }

        public ICrossSectionTemplate CrossSectionTemplate
        {
            get => crossSectionTemplate;
            set
            {
                // An equal template skips the reload.
                if (Equals(crossSectionTemplate, value))
                { 
                    return;
                }

                crossSectionTemplate = value;

                // While inactive, only the field changes; the next OnActivate loads rows for it.
                if (IsActive)
                {
                    LoadItems();
                }
            }
        }

        public BindableCollection<RoadCrossSectionComponentTemplateViewModel> Items => items;

        void IInfoFlyoutViewModel.OnClose()
        {
        }

        protected override void OnActivate()
        {
            base.OnActivate();

            // The busy ticket lasts only for the load and is released when the using block ends.
            using (BusyManager.Instance.GetTicket(typeof(CrossSectionTemplateFlyoutViewModel), "LoadItems"))
            {
                LoadItems();
            }
        }

        protected override void OnDeactivate(bool close)
        {
            // Clearing here means the next activation rebuilds the list from the current template.
            Items.Clear();

            base.OnDeactivate(close);
        }

        private void LoadItems()
        {
            // With no template, Items is left as it is, which is empty after a deactivation.
            if (crossSectionTemplate == null)
            {
                return;
            }

            using (var appender = new BindableCollectionAppender<RoadCrossSectionComponentTemplateViewModel>(Items))
            {
                appender.Clear();

                // Sorting before grouping puts groups in material order. For example, components A
                // with 3 points, B with 2 and A with 4 give rows A with 7 and B with 2.
                foreach (var c in from g in crossSectionTemplate.Components
                                  orderby g.Material
                                  group g by g.Material)
                {
                    // Each group has at least one element, so Material is always the group's key.
                    var evm = new RoadCrossSectionComponentTemplateViewModel
                    {
                        Material = c.FirstOrDefault()?.Material,
                        NumberOfPoints = c.Sum(i => i.Points.Count)
                    };

                    appender.Add(evm);
                }

                Refresh();
            }
        }
    }
}
