/*
 * Lets a user edit the component templates of one cross-section template as a grid of row view
 * models, and writes the changes back to the template only on accept. Rows are built from the
 * template's components on initialize and rebuilt from them on cancel, while Add makes a new
 * component through the supplied factory. Each row is registered with this flyout's validation
 * context and checked by HasEligibleMaterial for blank, ineligible or repeated materials. A
 * property change on one row makes every other row re-raise its errors for that property, so a
 * duplicate material is flagged on both rows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Caliburn.Micro;
using Alrinor.Sprout.ComponentModel;
using Alrinor.Sprout.ComponentModel.Validation;
using Alrinor.Sprout.Dom.Infrastructure.Road;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.ViewModels;

namespace Alrinor.Sprout.Windows.Components.Flyouts.ViewModels
{
    public sealed class EditCrossSectionComponentTemplatesFlyoutViewModel : ValidatingFlyoutViewModel
    {
        private readonly Func<ICrossSectionComponentTemplate> creator;
        private readonly ICrossSectionTemplate crossSectionTemplate;
        private readonly BindableCollection<CrossSectionComponentTemplateGridViewModel> crossSectionComponentTemplates = new BindableCollection<CrossSectionComponentTemplateGridViewModel>();
        private readonly string defaultMaterial;
        /// <summary>
        /// Holds a delegate to HasEligibleMaterial, created once in the constructor, and every row
        /// gets this same instance.
        /// </summary>
        private readonly Func<CrossSectionComponentTemplateGridViewModel,bool> elligibleMaterialValidator;
        /// <summary>
        /// Never null after construction. Holds the materials a row may not use, and the names
        /// Add's numbered default name is built to avoid.
        /// </summary>
        private readonly HashSet<string> uneligibleMaterials;
        private readonly ValidatingDomainItemViewModelContext validatingDomainItemViewModelContext;
        private CrossSectionComponentTemplateGridViewModel selectedItem;

        /// <summary>
        /// Passes null for the ineligible set, which the main constructor replaces with an empty
        /// set.
        /// </summary>
        public  EditCrossSectionComponentTemplatesFlyoutViewModel(
                        IDocumentContext documentContext,
                        ICrossSectionTemplate crossSectionTemplate,
                        Func<ICrossSectionComponentTemplate> creator,
                        string defaultMaterial)
                :this(documentContext,crossSectionTemplate,creator,defaultMaterial,null)
        {}

        public EditCrossSectionComponentTemplatesFlyoutViewModel(
                IDocumentContext documentContext, 
                ICrossSectionTemplate crossSectionTemplate, 
                Func<ICrossSectionComponentTemplate> creator, 
                string defaultMaterial, 
                HashSet<string> uneligibleMaterials)
        {
            if (documentContext == null)
            {
                throw new ArgumentNullException("documentContext");
            }
            if (crossSectionTemplate == null)
            {
                throw new ArgumentNullException("crossSectionTemplate");
            }
            if (creator == null)
            {
                throw new ArgumentNullException("creator");
            }

            this.crossSectionTemplate = crossSectionTemplate;
            this.creator = creator;
            // One context shared by all rows, built on this flyout's ValidationContext so the
            // rows' rules feed the flyout's own validation.
            this.validatingDomainItemViewModelContext = new ValidatingDomainItemViewModelContext(documentContext, this.ValidationContext);
            // defaultMaterial is not null-checked.
            this.uneligibleMaterials = uneligibleMaterials ?? new HashSet<string>();
            this.defaultMaterial = defaultMaterial;
            this.elligibleMaterialValidator = HasEligibleMaterial;
        }

        public bool CanAdd
        {
            get { return true; }
        }

        public bool CanRemove
        {
            get { return this.selectedItem != null; }
        }

        public BindableCollection<CrossSectionComponentTemplateGridViewModel> CrossSectionComponentTemplates
        {
            get { return this.crossSectionComponentTemplates; }
        }

        public CrossSectionComponentTemplateGridViewModel SelectedItem
        {
            get { return this.selectedItem; }
            set {
                // Returns early on an equal value so no change notification is raised; CanRemove
                // is notified too because it depends only on the selection.
                if (Equals(this.selectedItem, value)) return;
                this.selectedItem = value;
                this.NotifyOfPropertyChange("SelectedItem");
                this.NotifyOfPropertyChange("CanRemove");
            }
        }

        public void Add()
        {
            string name;
            var crossSectionTemplateComponent = this.creator();
            // The numbered name is checked only against the ineligible set, and the same value
            // becomes both name and material.
            crossSectionTemplateComponent.Name = name = NumberedNameBuilder.AppendNumberIfNameExits(this.defaultMaterial, this.uneligibleMaterials);
            crossSectionTemplateComponent.Material =name;
            this.CrossSectionComponentTemplates.Add(this.CreateCrossSectionComponentTemplateGridViewModel(crossSectionTemplateComponent));
        }

        public override bool OnAccept(object o)
        {
            // If the base accept fails, the template is left unchanged and false is returned.
            if (!base.OnAccept(o)) return false;

            // First drops each component whose material no row holds, compared with exact ==, so
            // the loop below sees only surviving components.
            this.crossSectionTemplate.Components.RemoveWhere(this.IsNewMaterial);

            foreach (var model in this.CrossSectionComponentTemplates)
            {
                // Local copy captured by the Any lambda.
                var viewModel = model;

                // A row's component is added only when no template component already has its
                // material, so at most one is added per material.
                if (!this.crossSectionTemplate.Components.Any(c => c.Material == viewModel.Material))
                {
                    this.crossSectionTemplate.Components.Add(viewModel.CrossSectionComponentTemplate);
                }
            }

            return true;
        }

        public override void OnCancel(object o)
        {
            base.OnCancel(o);
            // Rebuilding from the template after the base cancel discards every add, remove and
            // edit made in the grid.
            this.Reset();
        }

        public void Remove()
        {
            // Lets Remove be invoked with no selection without effect.
            if (!this.CanRemove) return;
            this.Remove(this.selectedItem);
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();
            this.Reset();
        }

        private CrossSectionComponentTemplateGridViewModel CreateCrossSectionComponentTemplateGridViewModel(ICrossSectionComponentTemplate crossSectionTemplateComponent)
        {
            var viewModel = new CrossSectionComponentTemplateGridViewModel(this.validatingDomainItemViewModelContext, crossSectionTemplateComponent){
                ElligibleMaterialValidator = this.elligibleMaterialValidator
            };
            viewModel.PropertyChanged += this.OnPropertyChanged;
            // Registers the row so its rules take part in the flyout's validation; Remove and
            // Reset clear them again.
            this.ValidationContext.TryAddValidationRule(viewModel);
            return viewModel;
        }

        private bool HasEligibleMaterial(CrossSectionComponentTemplateGridViewModel crossSectionComponentTemplateGridViewModel)
        {
            var vm = crossSectionComponentTemplateGridViewModel;
            var material = vm == null ? null : vm.Material;
            // A null row or a null, empty or whitespace material is invalid.
            if (string.IsNullOrWhiteSpace(material)) return false;
            // Ineligible materials are matched through ContainsTrimmed with a case-insensitive
            // invariant comparison.
            if (this.uneligibleMaterials.ContainsTrimmed(crossSectionComponentTemplateGridViewModel.Material, StringComparison.InvariantCultureIgnoreCase)) return false;
            // The row itself is excluded by reference so its own material is not counted as a
            // duplicate. Only another row with a matching material makes it invalid.
            return !this.CrossSectionComponentTemplates.Where(v => v != crossSectionComponentTemplateGridViewModel)
                              .Select(v => v.Material)
                              .ContainsTrimmed(crossSectionComponentTemplateGridViewModel.Material,StringComparison.InvariantCultureIgnoreCase);

        } 
        private void OnPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // The sender is skipped; the other rows re-raise errors for the changed property,
            // because their duplicate check depends on the sender's value.
            foreach (var t in this.CrossSectionComponentTemplates.Where(t => t != sender))
            {
                t.NotifyOfErrorChange(e.PropertyName);
            }
        }

        private void Remove(CrossSectionComponentTemplateGridViewModel crossSectionComponentTemplateGridViewModel)
        {
            if (crossSectionComponentTemplateGridViewModel == null) return;
            // Validation rules are cleared and the handler detached before the row leaves the
            // collection, so the removed row no longer takes part in validation or triggers
            // notifications.
            this.ValidationContext.ClearValidationsOfRoot(crossSectionComponentTemplateGridViewModel);
            crossSectionComponentTemplateGridViewModel.PropertyChanged -= this.OnPropertyChanged;
            this.CrossSectionComponentTemplates.Remove(crossSectionComponentTemplateGridViewModel);
        }

        private void Reset()
        {
            // ToList takes a snapshot of the rows, so the cleanup loop does not run directly over
            // the collection that is cleared below.
            foreach (var old in this.CrossSectionComponentTemplates.ToList())
            {
                this.ValidationContext.ClearValidationsOfRoot(old);
                old.PropertyChanged -= this.OnPropertyChanged;
            }
            using (var appender = new BindableCollectionAppender<CrossSectionComponentTemplateGridViewModel>(this.CrossSectionComponentTemplates))
            {
                // Cancel rebuilds the rows from the template, so edits made in the dialog are
                // dropped. The cleared rows have their validation rules removed and are detached from OnPropertyChanged first.
                appender.Clear();
                foreach (var c in this.crossSectionTemplate.Components)
                {
                    appender.Add(this.CreateCrossSectionComponentTemplateGridViewModel(c));
                }
            }
        }

       
        private bool IsNewMaterial(ICrossSectionComponentTemplate c)
        {
            // Exact, case-sensitive == match against each row's material, unlike the
            // case-insensitive check in HasEligibleMaterial.
            return !this.CrossSectionComponentTemplates.Any(v => c.Material == v.Material);
        }
    }
}
