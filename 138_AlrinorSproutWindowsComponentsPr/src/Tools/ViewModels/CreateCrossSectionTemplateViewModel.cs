/*
 * Drives a tool that creates a new cross-section template, optionally seeded from a selected road.
 * CanRunCommand decides whether the tool is available. When neither a road nor a template resolves
 * from the parameters, it also stores whether the infrastructure tool pane is visible, and
 * Initialize reads that stored value. Initialize clears earlier state, resolves or builds a named
 * template, boxes any road, and seeds components through CreateAndSelectCrossSectionTemplate.
 * Create validates, commits and runs a create operation through the document history. The
 * OnOperationExecuted callback then either selects the new template or opens it in the default
 * editor.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using Caliburn.Micro;
using Alrinor.Sprout.ComponentModel.Validation;
using Alrinor.Sprout.Core.Modularity;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Cache;
using Alrinor.Sprout.Dom.Infrastructure;
using Alrinor.Sprout.Dom.Infrastructure.Road;
using Alrinor.Sprout.Dom.Windows.Infrastructure.Road;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Interactivity;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Cache;
using Alrinor.Sprout.Model.Windows;
using Alrinor.Sprout.Operations;
using Alrinor.Sprout.Operations.Contracts;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Utility.Collections;
using Alrinor.Sprout.Windows;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.Contracts.CommandParameters;
using Alrinor.Sprout.Windows.Components.DocumentContext;
using Alrinor.Sprout.Windows.Components.Flyouts.ViewModels;
using Alrinor.Sprout.Windows.Components.PropertyViewer.Properties;
using Alrinor.Sprout.Workspace;
using NLog;

namespace Alrinor.Sprout.Windows.Components.PropertyViewer.Tools.ViewModels
{
    internal sealed class CreateCrossSectionTemplateViewModel : CreateObjectViewModel
    {
        private readonly DelegateCommand cancelMaterialLayersFlyoutCommand;
        private readonly CrossSectionTemplateFlyoutViewModel crossSectionTemplateFlyoutViewModel;
        /// <summary>
        /// Non-null only when CreateAndSelectCrossSectionTemplate built it: the template had no
        /// components, and either there was no road or the road had no eligible materials. Its
        /// presence switches the flyout screen, the image key and the cancel command.
        /// </summary>
        private EditCrossSectionComponentTemplatesFlyoutViewModel editCrossSectionComponentTemplatesFlyoutViewModel;
        /// <summary>
        /// Captured in Create, before the history runs the operation, because Cleanup can clear
        /// selectedRoadViewModel before the OnOperationExecuted lambda reads this flag.
        /// </summary>
        private bool createOperationWithExistingRoad;
        /// <summary>
        /// Tri-state: null until CanRunCommand reaches the pane check. Initialize uses the
        /// infrastructure tool's road only when this is exactly true.
        /// </summary>
        private bool? isInfrastructureToolVisible;
        private bool isMaterialLayersFlyoutOpen;
        private CrossSectionTemplateViewModel selectedCrossSectionTemplateViewModel;
        private RoadViewModel selectedRoadViewModel;
        /// <summary>
        /// Mirrors the template view model's UniqueNumberOfComponents. It is resynced after seeding
        /// and after the flyout is accepted or cancelled, and
        /// ValidateCrossSectionTemplateComponentsCount rejects zero.
        /// </summary>
        private int uniqueNumberOfCrossSectionComponents;
        private readonly DelegateCommand acceptMaterialLayersFlyoutCommand;
        private bool hasErrors;

        internal CreateCrossSectionTemplateViewModel(CreateObjectConductorViewModel conductor, string commandKey) : base(conductor, commandKey)
        {
            // Starts with no template; CreateAndSelectCrossSectionTemplate assigns one and Cleanup
            // removes it again.
            this.crossSectionTemplateFlyoutViewModel = new CrossSectionTemplateFlyoutViewModel(null);
            this.DisplayName = Resources.PropertyGrid_Create_New_CrossSectionTemplate;
            this.DisplayImageKey = Constants.CrossSectionTemplateIcon16Key;
            this.acceptMaterialLayersFlyoutCommand = new DelegateCommand(this.OnAcceptMaterialLayersFlyoutCommand);
            this.cancelMaterialLayersFlyoutCommand = new DelegateCommand(this.OnCancelMaterialLayersFlyoutCommand);
        }

        public DelegateCommand AcceptMaterialLayersFlyoutCommand
        {
            get { return this.acceptMaterialLayersFlyoutCommand; }
        }

        /// <summary>
        /// Returns null when there is no edit flyout, so a binding then has no cancel command to
        /// invoke.
        /// </summary>
        public DelegateCommand CancelMaterialLayersFlyoutCommand
        {
            get
            {
                if (this.editCrossSectionComponentTemplatesFlyoutViewModel == null)
                {
                    return null;
                }

                return this.cancelMaterialLayersFlyoutCommand;
            }
        }

        /// <summary>
        /// Returns the edit-components flyout when one exists, otherwise the plain template flyout.
        /// OpenMaterialLayersFlyout and the accept and cancel handlers all act on whichever this
        /// returns.
        /// </summary>
        public Screen CrossSectionTemplateFlyoutViewModel
        {
            get
            {
                if (this.editCrossSectionComponentTemplatesFlyoutViewModel != null)
                {
                    return this.editCrossSectionComponentTemplatesFlyoutViewModel;
                }

                return this.crossSectionTemplateFlyoutViewModel;
            }
        }

        public string FlyoutImageKey
        {
            get
            {
                if (this.editCrossSectionComponentTemplatesFlyoutViewModel != null)
                {
                    return Constants.CrossSectionTemplateLayersIcon16Key;
                }

                return "SEMIC_CreateObject16";
            }
        }

        /// <summary>
        /// Written only by Create, so it reflects the last creation attempt rather than live
        /// validation state.
        /// </summary>
        public override bool HasErrors
        {
            get { return this.hasErrors; }
            protected set {
                this.hasErrors = value;
            }
        }

        public bool IsMaterialLayersFlyoutOpen
        {
            get
            {
                return this.isMaterialLayersFlyoutOpen;
            }
            set
            {
                if (this.isMaterialLayersFlyoutOpen != value)
                {
                    isMaterialLayersFlyoutOpen = value;
                    this.NotifyOfPropertyChange("IsMaterialLayersFlyoutOpen");
                }
            }
        }

        public CrossSectionTemplateViewModel SelectedCrossSectionTemplateViewModel
        {
            get
            {
                return this.selectedCrossSectionTemplateViewModel;
            }
            set
            {
                // Object.Equals copes with null on either side. On a change, the name is notified
                // because it derives from the selection, and Refresh makes bindings re-read every
                // property.
                if (!Object.Equals(this.selectedCrossSectionTemplateViewModel, value))
                {
                    this.selectedCrossSectionTemplateViewModel = value;
                    this.NotifyOfPropertyChange("SelectedCrossSectionTemplateViewModelName");
                    this.Refresh();
                }
            }
        }

        public string SelectedCrossSectionTemplateViewModelName
        {
            get
            {
                // An empty string stands for no selected template, which ValidateName reports as
                // an error.
                return this.SelectedCrossSectionTemplateViewModel?.Name ?? string.Empty;
            }
            set
            {
                // Without a template there is nothing to rename, so the value is dropped and no
                // notification is raised.
                if (this.SelectedCrossSectionTemplateViewModel == null)
                {
                    return;
                }

                this.SelectedCrossSectionTemplateViewModel.Name = value;
                this.NotifyOfPropertyChange("SelectedCrossSectionTemplateViewModelName");
            }
        }

        public int UniqueNumberOfCrossSectionComponents
        {
            get
            {
                return this.uniqueNumberOfCrossSectionComponents;
            }
            set
            {
                if (this.uniqueNumberOfCrossSectionComponents != value)
                {
                    uniqueNumberOfCrossSectionComponents = value;
                    this.NotifyOfPropertyChange("UniqueNumberOfCrossSectionComponents");
                    // Raising ErrorsChanged as well as PropertyChanged lets the error display for
                    // the count rule follow every change.
                    this.RaiseErrorsChanged("UniqueNumberOfCrossSectionComponents");
                }
            }
        }

        /// <summary>
        /// Scan-point hits are accepted whatever they intersect. Any other hit is accepted only
        /// when its intersected object is an IPoint2, and a null item yields false.
        /// </summary>
        public override bool CanPickItem(IIntersectionResult item)
        {
            if (item is IScanPointIntersectionResult)
            {
                return true;
            }

            object itemObject = item != null ? item.Intersectable : null;

            return itemObject as IPoint2 != null;
        }

        /// <summary>
        /// Initialize must have set a template view model beforehand, since its BoxingContext and
        /// Commit are used without a null check.
        /// </summary>
        public override void Create()
        {
            // The busy ticket is disposed when the using block ends, including on the early return
            // after failed validation.
            using (var ticket = BusyManager.Instance.GetTicket(this.GetType(), Resources.ToolTip_CreateCrossSectionTemplate_Busy))
            {
                base.Create();

                // Errors on the tool itself and errors inside the boxed template both block
                // creation.
                this.HasErrors = this.ValidationContext.HasAnyErrors ||
                                 this.selectedCrossSectionTemplateViewModel.BoxingContext.ValidationContext.HasAnyErrors;

                if (this.HasErrors)
                {
                    return;
                }

                this.createOperationWithExistingRoad = this.selectedRoadViewModel != null;

                // Commit pushes pending edits into the boxed entity before that entity is handed
                // to the create operation.
                this.selectedCrossSectionTemplateViewModel.Commit();

                // OnOperationExecuted is passed as the callback, with notification requested
                // unconditionally.
                this.DocumentContext.Catalog.History.Do(
                    Operation.Factory.NewCreateOperation((IEntity)this.selectedCrossSectionTemplateViewModel.BoxedObject),
                    this.OnOperationExecuted,
                    OperationNotificationOptions.Always);
            }
        }

        /// <summary>
        /// Yields lazily: the component-count rule first, then the name rule, then every rule from
        /// the base class.
        /// </summary>
        public override IEnumerable<ValidationRuleContainer> GetValidationRules()
        {
            yield return
                ValidationRuleContainer.Simple(
                    this,
                    () => this.UniqueNumberOfCrossSectionComponents,
                    this.ValidateCrossSectionTemplateComponentsCount);

            yield return
                ValidationRuleContainer.Simple(
                    this,
                    () => this.SelectedCrossSectionTemplateViewModelName,
                    this.ValidateName);

            foreach (var validationRule in base.GetValidationRules())
            {
                yield return validationRule;
            }
        }

        public override void Initialize(object o)
        {
            // Cleanup runs first, so a call with unusable parameters still leaves no stale
            // template, road or flyout behind.
            this.Cleanup();

            CrossSectionTemplateParameters parameters = o as CrossSectionTemplateParameters;

            // Anything other than CrossSectionTemplateParameters leaves the tool cleared, with no
            // selected template.
            if (parameters == null)
            {
                return;
            }

            ICrossSectionTemplate selectedCrossSectionTemplate = null;

            if (parameters.SelectedCrossSectionTemplate != null)
            {
                selectedCrossSectionTemplate = parameters.SelectedCrossSectionTemplate.GetObject(this.DocumentContext.Resolver);
            }

            // An explicit road wins. Without one, the infrastructure tool's entity is used only
            // when no template was passed and the pane was visible at the last CanRunCommand
            // check, and only if that entity is a road.
            if (parameters.SelectedRoad != null)
            {
                this.selectedRoadViewModel = SproutDomainViewModel.TryBox<RoadViewModel>(parameters.SelectedRoad.GetObject(this.DocumentContext.Resolver));
            }
            else if (parameters.SelectedCrossSectionTemplate == null && this.isInfrastructureToolVisible == true)
            {
                var road = GetInfrastructureToolEntity() as IRoad;

                this.selectedRoadViewModel = road != null ? SproutDomainViewModel.TryBox<RoadViewModel>(road) : null;
            }

            if (selectedCrossSectionTemplate == null)
            {
                // The name of the most recently modified cached template is passed to
                // NumberedNameBuilder, together with all cached names in a case-insensitive set.
                // When the cache is empty, the name passed is null, and the resource default is
                // also supplied.
                CrossSectionTemplate lastUsedCrossSectionTemplate = ((IQueryCache)this.DocumentContext.QueryCache).CrossSectionTemplates.OrderByDescending(p => p.LastModifiedNoThrow()).FirstOrDefault();

                selectedCrossSectionTemplate = new CrossSectionTemplate
                {
                    Name = NumberedNameBuilder.GetNextName(lastUsedCrossSectionTemplate?.Name, ((IQueryCache)this.DocumentContext.QueryCache).CrossSectionTemplates.Select(c => c.Name).ToHashSet(StringComparer.OrdinalIgnoreCase), Resources.NewCrossSectionTemplate1),
                    DataSource = DataSource.UserEntered,
                    DateTime = DateTime.Now
                };
            }

            // Assigning through the property raises the name notification and a Refresh.
            this.SelectedCrossSectionTemplateViewModel = SproutDomainViewModel.TryBox<CrossSectionTemplateViewModel>(selectedCrossSectionTemplate);

            this.CreateAndSelectCrossSectionTemplate();
        }

        public void OpenMaterialLayersFlyout()
        {
            // The open flag takes whatever ActivateFlyout returns for the currently chosen flyout
            // screen.
            this.IsMaterialLayersFlyoutOpen = ActivateFlyout(this.CrossSectionTemplateFlyoutViewModel);
        }

        /// <summary>
        /// Picking has no effect beyond the eligibility check.
        /// </summary>
        public override void PickItem(IIntersectionResult item, Ray3 worldRay, Vector3D worldPos)
        {
            if (!this.CanPickItem(item))
            {
                return;
            }
        }

        public override void Reset()
        {
        }

        /// <summary>
        /// The base tear-down runs first, then local state is cleared.
        /// </summary>
        public override void UnInitialize()
        {
            base.UnInitialize();
            this.Cleanup();
        }

        /// <summary>
        /// A road in the parameters must have a centerline with both horizontal and vertical parts.
        /// Otherwise, a template in the parameters must have components. If neither resolves and
        /// the infrastructure pane is visible, the same checks apply to that tool's entity. In all
        /// other cases the command may run.
        /// </summary>
        protected override bool CanRunCommand(object o)
        {
            CrossSectionTemplateParameters parameters = o as CrossSectionTemplateParameters;

            if (!base.CanRunCommand(o))
            {
                return false;
            }

            // Once the base check has passed, input other than CrossSectionTemplateParameters
            // disables the command.
            if (parameters == null)
            {
                return false;
            }

            IRoad selectedRoad = null;
            if (parameters.SelectedRoad != null)
            {
                selectedRoad = parameters.SelectedRoad.GetObject();
            }

            if (selectedRoad != null)
            {
                return selectedRoad.Centerline != null &&
                       selectedRoad.Centerline.Horizontal != null &&
                       selectedRoad.Centerline.Vertical != null;
            }

            ICrossSectionTemplate crossSectionTemplate = null;
            if (parameters.SelectedCrossSectionTemplate != null)
            {
                crossSectionTemplate = parameters.SelectedCrossSectionTemplate.GetObject();
            }

            if (crossSectionTemplate != null)
            {
                return crossSectionTemplate.Components.Count > 0;
            }

            // This is stored so Initialize can later decide whether to fall back to the
            // infrastructure tool's road.
            this.isInfrastructureToolVisible = IsInfrastructureToolVisible();

            if (this.isInfrastructureToolVisible != true)
            {
                return true;
            }

            var entity = GetInfrastructureToolEntity();

            var road = entity as IRoad;
            if (road != null)
            {
                return road.Centerline != null &&
                       road.Centerline.Horizontal != null &&
                       road.Centerline.Vertical != null;
            }

            // An entity that is neither a road nor a template, including null, does not block the
            // command.
            var template = entity as ICrossSectionTemplate;
            if (template == null)
            {
                return true;
            }

            return template.Components.Count > 0;
        }

        protected override void OnOperationExecuted(IOperation operation)
        {
            var createOperation = operation as CreateOperation;

            if (createOperation == null)
            {
                // An operation other than a create operation is logged and passed to the base
                // handler without any follow-up.
                Logger.Error("The executed operation is not a create operation.");
                base.OnOperationExecuted(operation);
                return;
            }

            IEntity createdObject = createOperation.Context != null
                ? createOperation.Context.Entity
                : null;
            CrossSectionTemplate crossSectionTemplate = createdObject as CrossSectionTemplate;

            // If the created entity is not a CrossSectionTemplate, the method returns here without
            // calling the base handler.
            if (crossSectionTemplate == null)
            {
                return;
            }

            // Follow-up selection and editing happen only in a project document context; other
            // contexts go straight to the base handler.
            var projectDocumentContext = this.DocumentContext as ProjectDocumentContext;

            if (projectDocumentContext != null)
            {
                // The lambda runs on the UI thread and reads the flag and DocumentContext at that
                // time rather than at callback time.
                Execute.OnUIThread(
                    () =>
                        {
                            var objectReference = ObjectReference.Create(crossSectionTemplate);

                            // With a road, the new template is only selected. Without one, it is
                            // opened in the default editor.
                            if (this.createOperationWithExistingRoad)
                            {
                                var documentContext = this.DocumentContext;

                                if (documentContext == null)
                                {
                                    return;
                                }

                                documentContext.SelectionManager.Select(this, new SelectedItem(objectReference));
                                return;
                            }

                            // If no command is registered for the default editor key, no editor is
                            // opened.
                            ICommand command = ApplicationCommand.Create(Constants.DefaultEditorKey, true);

                            if (command == null)
                            {
                                return;
                            }

                            command.Execute(new InfrastructureParameters(projectDocumentContext, ObjectProvider<ICrossSectionTemplate>.TryCreate(objectReference)));
                        });
            }

            base.OnOperationExecuted(operation);
        }

        /// <summary>
        /// This returns null when no governor export is available or the governor has no old
        /// entity.
        /// </summary>
        private static IEntity GetInfrastructureToolEntity()
        {
            var infrastructureToolGovernor = ServiceProvider.Current.GetExport<IInfrastructureToolGovernor>()?.Value;

            return infrastructureToolGovernor?.OldEntity;
        }

        private static bool? IsInfrastructureToolVisible()
        {
            // Comparing with true turns a null visibility into false, so this never returns null
            // despite its nullable type.
            return DockPaneManagerProvider.Instance.IsVisible(Constants.InfrastructureToolDockPaneKey) == true;
        }

        /// <summary>
        /// The count is reset through its property, so it raises notifications. The template and
        /// road are reset through their fields, so no notifications are raised for them.
        /// </summary>
        private void Cleanup()
        {
            this.crossSectionTemplateFlyoutViewModel.CrossSectionTemplate = null;
            this.editCrossSectionComponentTemplatesFlyoutViewModel = null;
            this.selectedCrossSectionTemplateViewModel = null;
            this.selectedRoadViewModel = null;
            this.UniqueNumberOfCrossSectionComponents = 0;
        }

        /// <summary>
        /// Initialize must have boxed a template before this runs. A template that already has
        /// components keeps them, and no edit flyout is built for it.
        /// </summary>
        private void CreateAndSelectCrossSectionTemplate()
        {
            if (this.selectedCrossSectionTemplateViewModel.Components.Count == 0)
            {
                // Without a road, the edit flyout's factory creates new component templates at
                // vertical origin 0 under the new material layer resource name.
                if (this.selectedRoadViewModel == null)
                {
                    this.editCrossSectionComponentTemplatesFlyoutViewModel =
                        new EditCrossSectionComponentTemplatesFlyoutViewModel(
                            this.DocumentContext,
                            this.selectedCrossSectionTemplateViewModel,
                            () => this.selectedCrossSectionTemplateViewModel.TryBoxAdditional<ICrossSectionComponentTemplate>(
                                      new CrossSectionComponentTemplate()
                                          {
                                              VerticalOrigin = 0
                                          }),
                            Resources.PropertyGrid_New_MaterialLayer);
                }
                else
                {
                    StringIdSet eligibleMaterials, uneligibleMaterials;

                    // Eligible road elements become components directly. When none are eligible,
                    // the edit flyout also receives the ineligible names.
                    this.GroupMaterials(out eligibleMaterials, out uneligibleMaterials);

                    if (eligibleMaterials.Count == 0)
                    {
                        this.editCrossSectionComponentTemplatesFlyoutViewModel =
                            new EditCrossSectionComponentTemplatesFlyoutViewModel(
                                this.DocumentContext,
                                this.selectedCrossSectionTemplateViewModel,
                                () => this.selectedCrossSectionTemplateViewModel.TryBoxAdditional<ICrossSectionComponentTemplate>(
                                          new CrossSectionComponentTemplate()
                                              {
                                                  VerticalOrigin = 0
                                              }),
                                Resources.PropertyGrid_New_MaterialLayer,
                                uneligibleMaterials);
                    }
                    else
                    {
                        // When eligible materials exist, no edit flyout is built, so the plain
                        // template flyout is shown and the cancel command is null.
                        this.editCrossSectionComponentTemplatesFlyoutViewModel = null;
                    }

                    // Example: road elements A (eligible) and B (ineligible) give one component
                    // named A and no edit flyout. If only B exists, no component is added and the
                    // edit flyout gets B as ineligible.
                    this.CreateCrossSectionComponentTemplate(eligibleMaterials).ForEach(c =>
                        this.selectedCrossSectionTemplateViewModel.Components.Add(this.selectedCrossSectionTemplateViewModel.TryBoxAdditional<ICrossSectionComponentTemplate>(c)));
                }
            }

            // The count is synced before the plain flyout receives the template, and Refresh then
            // updates all bindings.
            this.UniqueNumberOfCrossSectionComponents = this.selectedCrossSectionTemplateViewModel.UniqueNumberOfComponents;
            this.crossSectionTemplateFlyoutViewModel.CrossSectionTemplate = this.selectedCrossSectionTemplateViewModel;

            this.Refresh();
        }

        /// <summary>
        /// Null or empty names are skipped. Each remaining name becomes both the name and the
        /// material of a component at vertical origin 0, kept in input order.
        /// </summary>
        private IEnumerable<ICrossSectionComponentTemplate> CreateCrossSectionComponentTemplate(
            IEnumerable<string> materials)
        {
            var ret = new List<ICrossSectionComponentTemplate>();

            foreach (var material in materials)
            {
                if (!string.IsNullOrEmpty(material))
                {
                    var crossSectionComponentTemplate = new CrossSectionComponentTemplate()
                    {
                        Name = material,
                        Material = material,
                        VerticalOrigin = 0
                    };

                    ret.Add(crossSectionComponentTemplate);
                }
            }

            return ret;
        }

        /// <summary>
        /// A road element is eligible when each of its alignment features is derived by cross
        /// sections or by side slope. Non-alignment features are ignored, so an element with no
        /// components is eligible. One other alignment makes the element ineligible. Both sets stay
        /// empty when there is no road.
        /// </summary>
        private void GroupMaterials(out StringIdSet eligibleMaterials, out StringIdSet uneligibleMaterials)
        {
            eligibleMaterials = new StringIdSet();

            uneligibleMaterials = new StringIdSet();

            if (this.selectedRoadViewModel == null)
            {
                return;
            }

            foreach (var roadElement in this.selectedRoadViewModel.RoadElements)
            {
                bool isEligible = true;

                foreach (var roadElementComponent in roadElement.Components)
                {
                    var alignment = roadElementComponent.Feature as IAlignment;

                    if (alignment == null)
                    {
                        continue;
                    }

                    if (alignment.IsDerivedByCrossSections())
                    {
                        continue;
                    }

                    if (alignment.IsDerivedBySideSlope())
                    {
                        continue;
                    }

                    isEligible = false;
                    break;
                }

                if (isEligible)
                {
                    eligibleMaterials.Add(roadElement.Name);
                }
                else
                {
                    uneligibleMaterials.Add(roadElement.Name);
                }
            }
        }

        private void OnAcceptMaterialLayersFlyoutCommand(object obj)
        {
            if (this.editCrossSectionComponentTemplatesFlyoutViewModel != null)
            {
                // If the edit flyout rejects the accept, the flyout stays open and the count is
                // left unchanged.
                if (!this.editCrossSectionComponentTemplatesFlyoutViewModel.OnAccept(obj))
                {
                    return;
                }

                UniqueNumberOfCrossSectionComponents = this.selectedCrossSectionTemplateViewModel.UniqueNumberOfComponents;
            }

            // The open flag takes the result of DeactivateFlyout for the current flyout screen.
            this.IsMaterialLayersFlyoutOpen = DeactivateFlyout(this.CrossSectionTemplateFlyoutViewModel);
        }

        /// <summary>
        /// Cancelling always closes the flyout and resyncs the count, whatever the edit flyout did
        /// in OnCancel.
        /// </summary>
        private void OnCancelMaterialLayersFlyoutCommand(object obj)
        {
            this.editCrossSectionComponentTemplatesFlyoutViewModel?.OnCancel(obj);

            this.IsMaterialLayersFlyoutOpen = DeactivateFlyout(this.CrossSectionTemplateFlyoutViewModel);

            UniqueNumberOfCrossSectionComponents = this.selectedCrossSectionTemplateViewModel.UniqueNumberOfComponents;
        }

        /// <summary>
        /// A name is rejected when it is empty or matches any cached template name ignoring case.
        /// For example, "Main" is rejected if "main" already exists. An empty result means the name
        /// is valid.
        /// </summary>
        private string ValidateName()
        {
            if (string.IsNullOrEmpty(this.SelectedCrossSectionTemplateViewModelName) ||
                ((IQueryCache)this.DocumentContext.QueryCache).CrossSectionTemplates.Any(c => StringComparer.OrdinalIgnoreCase.Compare(c.Name, this.SelectedCrossSectionTemplateViewModelName) == 0))
            {
                return Resources.ToolTip_Field_Name_Is_Empty_Or_Already_Exists;
            }

            return string.Empty;
        }
        /// <summary>
        /// A zero count, which is also the value Cleanup sets, reports the field as empty.
        /// </summary>
        private string ValidateCrossSectionTemplateComponentsCount()
        {
            if (this.UniqueNumberOfCrossSectionComponents == 0)
            {
                return Resources.ToolTip_Field_Must_Not_Be_Empty;
            }

            return string.Empty;
        }
    }
}
