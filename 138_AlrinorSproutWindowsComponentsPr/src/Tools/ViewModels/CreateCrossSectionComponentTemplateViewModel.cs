/*
 * Adds a new material layer component to a cross-section template from a property-grid create
 * tool. Initialize clears earlier state and finds the target template. It takes it from command
 * parameters that hold exactly one template, or else from the infrastructure tool's entity when
 * the last CanRunCommand found that pane visible. It then builds a component with a numbered name
 * and wraps both objects in view models. The Name property edits that component, and validation
 * rejects empty or duplicate names. Create validates, commits the component into the template,
 * records a modify operation in the document history and selects the new component.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Linq;

using Caliburn.Micro;

using Alrinor.Sprout.Model;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.Contracts.CommandParameters;
using Alrinor.Sprout.Windows.Components.PropertyViewer.Properties;
using Alrinor.Sprout.ComponentModel.Validation;
using Alrinor.Sprout.Core.Modularity;
using Alrinor.Sprout.Dom.Windows.Infrastructure.Road;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Interactivity;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Model.Windows;
using Alrinor.Sprout.Operations;
using Alrinor.Sprout.Utility;

using CrossSectionComponentTemplate = Alrinor.Sprout.Dom.Infrastructure.Road.CrossSectionComponentTemplate;
using Alrinor.Sprout.Dom.Infrastructure.Road;
using Alrinor.Sprout.Operations.Contracts;

#endregion Using Directives

namespace Alrinor.Sprout.Windows.Components.PropertyViewer.Tools.ViewModels
{
    /// <summary>
    ///     Defines the CreateCrossSectionComponentTemplateViewModel.
    /// </summary>
    internal sealed class CreateCrossSectionComponentTemplateViewModel :
        CreateObjectViewModel, IHandle<ModelChangedEventArgs>
    {
        #region Fields

        /// <summary>
        /// Base text handed to the name builder for each new component; set once from resources in
        /// the constructor.
        /// </summary>
        private readonly string defaultMaterial;
        /// <summary>
        /// Boxed view model of the component being built; null until Initialize finds a template
        /// and again after Cleanup. Create and Name do nothing useful without it.
        /// </summary>
        private CrossSectionComponentTemplateViewModel crossSectionComponentTemplateViewModel;
        private CrossSectionTemplateViewModel crossSectionTemplateViewModel;
        /// <summary>
        /// Written by CanRunCommand and read by Initialize, so Initialize falls back to the
        /// infrastructure tool only after CanRunCommand has set this to true. It stays null until
        /// then and is left unchanged when the road branch of CanRunCommand returns early.
        /// </summary>
        private bool? isInfrastructureToolVisible;
        /// <summary>
        /// Written only by Create, after validation; the setter raises no change notification.
        /// </summary>
        private bool                           _hasErrors;

        #endregion Fields

        #region Constructors

        /// <summary>
        ///     Initializes a new instance of the <see cref="CreateCrossSectionComponentTemplateViewModel" /> class.
        /// </summary>
        /// <param name="conductor">
        ///     The conductor.
        /// </param>
        /// <param name="commandKey">
        ///     The command Key.
        /// </param>
        internal CreateCrossSectionComponentTemplateViewModel(CreateObjectConductorViewModel conductor, string commandKey)
            : base(conductor, commandKey)
        {
            // The same resource text later seeds the numbered name of each new component.
            this.defaultMaterial = Resources.PropertyGrid_New_MaterialLayer;
            this.DisplayName = Resources.PropertyGrid_Create_New_MaterialLayer;
            this.DisplayImageKey = "../Icons/PropertyGrid/NewLineString_16x16.png";
        }

        #endregion Constructors

        #region Public Properties

        public Dom.Windows.Infrastructure.Road.CrossSectionComponentTemplateViewModel CrossSectionComponentTemplateViewModel
        {
            get
            {
                return this.crossSectionComponentTemplateViewModel;
            }

            set
            {
                // Equal values return early, so Refresh, which raises change notifications for
                // every property including Name, runs only on a real change.
                if (Equals(this.crossSectionComponentTemplateViewModel, value))
                {
                    return;
                }

                this.crossSectionComponentTemplateViewModel = value;

                this.Refresh();
            }
        }

        public Dom.Windows.Infrastructure.Road.CrossSectionTemplateViewModel CrossSectionTemplateViewModel
        {
            get
            {
                return this.crossSectionTemplateViewModel;
            }

            set
            {
                if (Equals(this.crossSectionTemplateViewModel, value))
                {
                    return;
                }

                this.crossSectionTemplateViewModel = value;
                this.Refresh();
            }
        }

        public override bool HasErrors
        {
            get { return this._hasErrors; }
            protected set
            {
                this._hasErrors = value;
            }
        }

        /// <summary>
        /// Edits the boxed component's name; without a component the getter gives an empty string,
        /// which ValidateName reports as an error.
        /// </summary>
        public string Name
        {
            get
            {
                if (this.CrossSectionComponentTemplateViewModel == null)
                {
                    return string.Empty;
                }

                return this.CrossSectionComponentTemplateViewModel.Name;
            }
            set
            {
                if (this.CrossSectionComponentTemplateViewModel == null)
                {
                    return;
                }

                // Name and Material are kept equal: each edit writes the same text to both,
                // matching how CreateAndSelectCrossSectionComponentTemplate builds the component.
                this.CrossSectionComponentTemplateViewModel.Name = value;
                this.CrossSectionComponentTemplateViewModel.Material = value;
                this.NotifyOfPropertyChange(nameof(this.Name));
            }
        }
        #endregion Public Properties

        #region Public Methods

        /// <summary>
        /// This tool takes no input from picking, so PickItem below has an empty body.
        /// </summary>
        public override bool CanPickItem(IIntersectionResult item)
        {
            return false;
        }

        public override void Create()
        {
            // The busy ticket covers the whole create and is disposed when the using block ends,
            // including on the early return.
            using (BusyManager.Instance.GetTicket(this.GetType(), nameof(this.Create)))
            {
                base.Create();

                // Both the tool's own rules and the boxed component's rules must pass; without a
                // component view model only the tool's own rules are checked.
                this.HasErrors = this.ValidationContext.HasAnyErrors
                    || this.crossSectionComponentTemplateViewModel?.BoxingContext.ValidationContext.HasAnyErrors == true;

                // A missing template or component view model stops creation silently without setting HasErrors.
                if (this.HasErrors || this.crossSectionTemplateViewModel == null || this.crossSectionComponentTemplateViewModel == null)
                {
                    return;
                }

                // The component is committed before it is added, and the template is committed
                // after the add, so the template's commit runs last with the new component already
                // in its list.
                this.crossSectionComponentTemplateViewModel.Commit();
                this.crossSectionTemplateViewModel.Components.Add(this.crossSectionComponentTemplateViewModel);
                this.crossSectionTemplateViewModel.Commit();

                // The modify operation wraps the template view model and goes through the document
                // history; NoSelectionChange is passed, and the callback sets the selection
                // itself.
                var operation = Operation.Factory.NewModifyOperation(this.crossSectionTemplateViewModel);

                this.DocumentContext.Catalog.History.Do(
                    operation,
                    op =>
                    {
                        var cross = (CrossSectionTemplate)op.Context.Entity;
                        // Count is read after the history has applied the modification, so the new
                        // component is already in the list as its last item; the selection resolves
                        // the component at this index lazily through the object reference.
                        var insertIndex = cross.Components.Count - 1;
                        // The document context is read again inside the callback; when it is null
                        // the new component is left unselected.
                        var documentContext = this.DocumentContext;
                        if (documentContext == null)
                        {
                            return;
                        }

                        documentContext.SelectionManager.Select(
                            this,
                            new SelectedItem(
                                Model.ObjectReference.Create<CrossSectionTemplate, ICrossSectionComponentTemplate>(
                                    cross,
                                    c => c.Components[insertIndex])));
                    },
                    OperationNotificationOptions.NoSelectionChange);
            }
        }

        /// <summary>
        /// Yields every base rule first, then one rule that ties the Name property to ValidateName.
        /// </summary>
        public override IEnumerable<ValidationRuleContainer> GetValidationRules()
        {
            foreach (var rule in base.GetValidationRules())
            {
                yield return rule;
            }

            yield return ValidationRuleContainer.Simple(this, () => this.Name, this.ValidateName);
        }

        /// <summary>
        /// Model change messages are accepted but ignored.
        /// </summary>
        public void Handle(ModelChangedEventArgs message)
        {
        }

        /// <summary>
        /// Cleanup runs first, so a template found on an earlier run does not survive a call that
        /// finds none.
        /// </summary>
        public override void Initialize(object o)
        {
            Cleanup();
            ICrossSectionTemplate crossSectionTemplate = null;
            // Only a parameter set with exactly one template is used; zero or several templates
            // fall through to the infrastructure tool branch.
            if (o is InfrastructureParameters infrastructureParameters && infrastructureParameters.CrossSectionTemplates != null
                && infrastructureParameters.CrossSectionTemplates.Count() == 1)
            {
                // If the reference does not resolve, crossSectionTemplate stays null and no
                // component is created.
                crossSectionTemplate = infrastructureParameters.CrossSectionTemplates.First().GetObject(this.DocumentContext.Resolver);
            }
            else if (this.isInfrastructureToolVisible == true)
            {
                // Reached only when CanRunCommand last saw the tool pane visible; a null value
                // (never checked) or false skips this branch.
                var infrastructureToolEntity = GetInfrastructureToolEntity();
                crossSectionTemplate = infrastructureToolEntity;
            }

            if (crossSectionTemplate != null)
            {
                this.CreateAndSelectCrossSectionComponentTemplate(crossSectionTemplate);
                this.Refresh();
            }
        }

        public override void PickItem(IIntersectionResult item, Ray3 worldRay, Alrinor.Sprout.Math.Vector3D worldPos)
        {
        }

        public override void Reset()
        {
        }

        /// <summary>
        /// Base teardown runs before the view models are dropped.
        /// </summary>
        public override void UnInitialize()
        {
            base.UnInitialize();
            Cleanup();
        }

        #endregion Public Methods

        #region Protected Methods

        /// <summary>
        /// Past the base check, the command can run when the parameters hold exactly one road that
        /// resolves, or else when the infrastructure tool pane is visible and its entity is a
        /// cross-section template.
        /// </summary>
        protected override bool CanRunCommand(object o)
        {
            if (!base.CanRunCommand(o))
            {
                return false;
            }

            if (o is InfrastructureParameters infrastructureParameters && infrastructureParameters.Roads != null
                && infrastructureParameters.Roads.Count() == 1)
            {
                // This branch returns before the visibility field is updated, so Initialize later
                // sees whatever value an earlier call left.
                return infrastructureParameters.Roads.First().GetObject(this.DocumentContext.Resolver) != null;
            }

            this.isInfrastructureToolVisible = IsInfrastructureToolVisible();
            if (this.isInfrastructureToolVisible == true)
            {
                return GetInfrastructureToolEntity() != null;
            }
            else
            {
                return false;
            }
        }

        #endregion Protected Methods

        #region Private Methods

        /// <summary>
        /// Returns null if the governor export is missing, if its lazy value is null, or if its
        /// OldEntity is not a cross-section template.
        /// </summary>
        private static ICrossSectionTemplate GetInfrastructureToolEntity()
        {
            var lazyInfrastructureTool = ServiceProvider.Current.GetExport<IInfrastructureToolGovernor>();
            if (lazyInfrastructureTool == null)
            {
                return null;
            }

            var infrastructureTool = lazyInfrastructureTool.Value;
            if (infrastructureTool == null)
            {
                return null;
            }

            return infrastructureTool.OldEntity as ICrossSectionTemplate;
        }

        private static bool? IsInfrastructureToolVisible()
        {
            // Comparing with true turns a null visibility into false, so the result is never null
            // despite the nullable return type.
            var value = DockPaneManagerProvider.Instance.IsVisible("CrossSectionTemplateModel") == true;
            return value;
        }

        /// <summary>
        /// Writes the fields directly, bypassing the property setters, then refreshes once for all
        /// properties.
        /// </summary>
        private void Cleanup()
        {
            this.crossSectionComponentTemplateViewModel = null;
            this.crossSectionTemplateViewModel = null;
            Refresh();
        }

        private void CreateAndSelectCrossSectionComponentTemplate(
            ICrossSectionTemplate crossSectionTemplate)
        {
            if (crossSectionTemplate == null)
            {
                return;
            }

            // The name is chosen before CrossSectionTemplateViewModel is assigned, so
            // CreateNewMaterial reads whatever the template field holds at that moment; when
            // called from Initialize, Cleanup has just set it to null.
            var material = this.CreateNewMaterial(this.defaultMaterial);
            // Name and Material start as the same text, and VerticalOrigin starts at zero.
            var templateComponent = new CrossSectionComponentTemplate { Name = material, Material = material, VerticalOrigin = 0 };
            // Create stops without creating anything if either of these properties ends up null.
            this.CrossSectionComponentTemplateViewModel = SproutDomainViewModel.TryBox<CrossSectionComponentTemplateViewModel>(templateComponent);
            this.CrossSectionTemplateViewModel = SproutDomainViewModel.TryBox<CrossSectionTemplateViewModel>(crossSectionTemplate);
        }

        private string CreateNewMaterial(string defaultId)
        {
            // Existing names are gathered case-insensitively from the current template view model;
            // with no template view model the set is empty.
            HashSet<string> existingMaterials = this.crossSectionTemplateViewModel?.Components.Select(c => c.Name).ToHashSet(StringComparer.OrdinalIgnoreCase);

            if (existingMaterials == null)
            {
                existingMaterials = new HashSet<string>();
            }

            // Among cached templates with at least one component, the one with the latest DateTime
            // is taken, and its last component's name seeds the next numbered name.
            var templateWithMaxMaterials = this.DocumentContext.QueryCache.CrossSectionTemplates.Where(r => r.Components != null && r.Components.Count > 0).OrderByDescending(r=> r.DateTime).FirstOrDefault();

            var lastComponent = templateWithMaxMaterials?.Components.LastOrDefault();
            // With no such template, a null previous name is passed along with the names to avoid
            // and the default text.
            return NumberedNameBuilder.GetNextName(lastComponent?.Name, existingMaterials, defaultId);
        }

        /// <summary>
        /// Returns an empty string when the name is valid and the resource message otherwise. For
        /// example, if the template already has a component named Layer 1, the name layer 1 fails
        /// because the comparison ignores case. A missing template view model or an empty name
        /// fails as well.
        /// </summary>
        private string ValidateName()
        {
            if (this.crossSectionTemplateViewModel == null
                || string.IsNullOrEmpty(this.Name)
                || this.crossSectionTemplateViewModel.Components.Select(c => c.Name).ToHashSet(StringComparer.OrdinalIgnoreCase).Contains(this.Name))
            {
                return Properties.Resources.ToolTip_Field_Name_Is_Empty_Or_Already_Exists;
            }
            return string.Empty;
        }
        #endregion Private Methods
    }
}
