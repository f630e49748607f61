/*
 * Runs the tool that creates a new alignment. Initialize builds an Alignment with a numbered,
 * unique feature id and a horizontal part, boxes it into an AlignmentViewModel and selects it; the
 * selection setter moves event handlers from the old view model to the new one.
 * OnAlignmentPropertyChanged keeps the layer list, by-layer style values, code instances and a
 * lazily created style in step with what the user picks. Create validates, resolves the layer,
 * commits and runs a create operation through the document history, and OnOperationExecuted then
 * starts the draw command for the new horizontal alignment. Initialize must run before Create,
 * because it sets the layer factory, the layer provider and the selected view model.
 */
namespace Alrinor.Sprout.Windows.Components.PropertyViewer.Tools.ViewModels
{
    #region

    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using System.Windows.Input;
    using Caliburn.Micro;
    using Alrinor.Sprout.ComponentModel.Validation;
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.Coding;
    using Alrinor.Sprout.Dom.Extended;
    using Alrinor.Sprout.Dom.Features;
    using Alrinor.Sprout.Dom.Infrastructure;
    using Alrinor.Sprout.Dom.Persistence;
    using Alrinor.Sprout.Dom.Windows;
    using Alrinor.Sprout.Dom.Windows.Coding;
    using Alrinor.Sprout.Dom.Windows.Features;
    using Alrinor.Sprout.Dom.Windows.Infrastructure;
    using Alrinor.Sprout.Geomatics.Infrastructure;
    using Alrinor.Sprout.Geometry;
    using Alrinor.Sprout.Geometry.Contracts;
    using Alrinor.Sprout.Interactivity;
    using Alrinor.Sprout.Math;
    using Alrinor.Sprout.Media;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Model.Windows;
    using Alrinor.Sprout.Operations;
    using Alrinor.Sprout.Operations.Contracts;
    using Alrinor.Sprout.Utility;
    using Alrinor.Sprout.Windows.Components.Contracts.CommandParameters;
    using Alrinor.Sprout.Windows.Components.DocumentContext;
    using Alrinor.Sprout.Windows.Components.Flyouts.ViewModels;
    using Alrinor.Sprout.Windows.Components.PropertyViewer.Properties;
    using Alrinor.Sprout.Windows.Components.ViewModels;
    using Alrinor.Sprout.Windows.Controls;
    using Alrinor.Sprout.Windows.Controls.Telerik;
    using Alrinor.Sprout.Windows.UserControls;
    using Alrinor.Sprout.Workspace;
    using Alrinor.Sprout.Workspace.Project;
    using SelectorValueSource = Alrinor.Sprout.Windows.Controls.SelectorValueSource;

    #endregion

    internal sealed class CreateAlignmentViewModel : CreateObjectViewModel, IHandle<ModelChangedEventArgs>
    {
        #region Fields

        /// <summary>
        /// Fallback name passed to CreateNewAlignmentName when the feature id of each new alignment
        /// is generated.
        /// </summary>
        private readonly string defaultAlignmentName;

        /// <summary>
        /// Name given to the horizontal part of every alignment that CreateAndSelectAlignment
        /// builds.
        /// </summary>
        private readonly string defaultHorizontalAlignmentName;

        /// <summary>
        /// Recomputed through CanEditCodeAttributes after each SelectedCode change.
        /// </summary>
        private bool canOpenEditCodeAttributesFlyout;

        /// <summary>
        /// Code remembered from the last SelectedCode change. InitializeCode falls back to it when
        /// a view model has neither a selection nor a code instance, and UnInitialize resets it to
        /// NoCode.
        /// </summary>
        private CodeInfoViewModel defaultCodeInfoViewModel = CodeInfoViewModel.NoCode;

        /// <summary>
        /// Code instance kept across code changes so that attributes accepted in the flyout can be
        /// cloned onto the next instance of the same code. It is dropped when the selected code's
        /// name no longer matches its CodeId.
        /// </summary>
        private CodeInstanceViewModel defaultCodeInstanceViewModel;

        /// <summary>
        /// Layer the user last chose through SelectedLayer. InitializeLayer prefers it over the
        /// factory default when it resolves a layer.
        /// </summary>
        private ILayer defaultLayer;

        private bool isEditCodeAttributesFlyoutOpen;

        /// <summary>
        /// Set in Initialize only when the document perspective is a ProjectPerspective.
        /// InitializeLayer uses it, so Initialize must run before any alignment view model is
        /// initialized.
        /// </summary>
        private ILayerFactory layerFactory;

        /// <summary>
        /// Also taken from the project perspective in Initialize. InitializeLayer searches its
        /// layers to match an alignment's existing layer by kind and name.
        /// </summary>
        private LayerProvider layerProvider;

        private ProjectPerspective projectPerspective;

        /// <summary>
        /// Alignment being edited. The property setter, not this field, must be used for changes so
        /// that handlers are moved correctly.
        /// </summary>
        private AlignmentViewModel selectedAlignmentViewModel;

        private readonly DelegateCommand acceptEditCodeAttributesFlyoutCommand;

        private readonly DelegateCommand cancelEditCodeAttributesFlyoutCommand;

        private EditCodeAttributesFlyoutViewModel editCodeAttributesFlyoutViewModel;

        /// <summary>
        /// Backing value for HasErrors. Create stores the combined validation result here.
        /// </summary>
        private bool hasErrors;

        #endregion

        #region Ctors and Dtors

        /// <summary>
        /// Resource strings are read once. The two commands are bound to the flyout's accept and
        /// cancel handlers, which do nothing while no flyout view model is set.
        /// </summary>
        internal CreateAlignmentViewModel(CreateObjectConductorViewModel conductor, string commandKey)
            : base(conductor, commandKey)
        {
            this.defaultAlignmentName = Resources.PropertyGrid_New_Alignment;
            this.defaultHorizontalAlignmentName = Resources.PropertyGrid_New_HorizontalAlignment;
            this.DisplayName = Resources.PropertyGrid_Create_New_Alignment;
            this.DisplayImageKey = "DrawAlignmentImage";
            this.acceptEditCodeAttributesFlyoutCommand = new DelegateCommand(this.OnAcceptEditCodeAttributesFlyout);
            this.cancelEditCodeAttributesFlyoutCommand = new DelegateCommand(this.OnCancelEditCodeAttributesFlyout);
        }

        #endregion

        #region Public Properties

        public DelegateCommand AcceptEditCodeAttributesFlyoutCommand
        {
            get
            {
                return this.acceptEditCodeAttributesFlyoutCommand;
            }
        }

        public DelegateCommand CancelEditCodeAttributesFlyoutCommand
        {
            get
            {
                return this.cancelEditCodeAttributesFlyoutCommand;
            }
        }

        /// <summary>
        /// An unchanged value returns early, so no change notification is raised.
        /// </summary>
        public bool CanOpenEditCodeAttributesFlyout
        {
            get
            {
                return this.canOpenEditCodeAttributesFlyout;
            }

            set
            {
                if (this.canOpenEditCodeAttributesFlyout == value)
                {
                    return;
                }

                this.canOpenEditCodeAttributesFlyout = value;
                this.NotifyOfPropertyChange(() => this.CanOpenEditCodeAttributesFlyout);
            }
        }

        public EditCodeAttributesFlyoutViewModel EditCodeAttributesFlyoutViewModel
        {
            get
            {
                return this.editCodeAttributesFlyoutViewModel;
            }

            private set
            {
                this.editCodeAttributesFlyoutViewModel = value;
            }
        }

        /// <summary>
        /// Stored rather than computed, so it reflects the validation state as of the last Create
        /// call only.
        /// </summary>
        public override bool HasErrors
        {
            get
            {
                return this.hasErrors;
            }

            protected set
            {
                this.hasErrors = value;
            }
        }

        /// <summary>
        /// Holds the value returned by ActivateFlyout or DeactivateFlyout, not the value the caller
        /// asked for.
        /// </summary>
        public bool IsEditCodeAttributesFlyoutOpen
        {
            get
            {
                return this.isEditCodeAttributesFlyoutOpen;
            }

            set
            {
                if (this.isEditCodeAttributesFlyoutOpen == value)
                {
                    return;
                }

                this.isEditCodeAttributesFlyoutOpen = value;
                this.NotifyOfPropertyChange(() => this.IsEditCodeAttributesFlyoutOpen);
            }
        }

        public AlignmentViewModel SelectedAlignmentViewModel
        {
            get
            {
                return this.selectedAlignmentViewModel;
            }

            // The old view model is unsubscribed before the field is replaced; otherwise its
            // PropertyChanged and LayerChanged handlers would keep driving this tool. Refresh then
            // notifies every binding, including SelectedAlignmentViewModelName.
            set
            {
                if (Equals(this.selectedAlignmentViewModel, value))
                {
                    return;
                }

                this.UnInitializeAlignmentViewModel(this.selectedAlignmentViewModel);
                this.selectedAlignmentViewModel = value;
                this.InitializeAlignmentViewModel(this.selectedAlignmentViewModel);
                this.Refresh();
            }
        }

        /// <summary>
        /// Proxy for the selected view model's FeatureId. It returns an empty string and ignores
        /// writes while nothing is selected, and ValidateName checks it through the rule added in
        /// GetValidationRules.
        /// </summary>
        public string SelectedAlignmentViewModelName
        {
            get
            {
                if (this.SelectedAlignmentViewModel == null)
                {
                    return string.Empty;
                }

                return this.SelectedAlignmentViewModel.FeatureId;
            }

            set
            {
                if (this.SelectedAlignmentViewModel == null)
                {
                    return;
                }

                this.SelectedAlignmentViewModel.FeatureId = value;
                this.NotifyOfPropertyChange(() => this.SelectedAlignmentViewModelName);
            }
        }
        #endregion

        #region Public Methods and Operators

        /// <summary>
        /// Accepts scan-point hits and any hit whose intersectable is an IPoint2. A null item
        /// yields false, because its intersectable is taken as null.
        /// </summary>
        public override bool CanPickItem(IIntersectionResult item)
        {
            if (item is IScanPointIntersectionResult)
            {
                return true;
            }

            var intersectable = item != null ? item.Intersectable : null;

            return intersectable is IPoint2;
        }

        public override void Create()
        {
            // The busy ticket is disposed on every exit path, including the early returns below.
            using (BusyManager.Instance.GetTicket(this.GetType(), "PropertyGrid_Create_NewAlignment_Ticket"))
            {
                base.Create();

                // Nothing is created when no alignment is selected, for example after
                // UnInitialize.
                if (this.selectedAlignmentViewModel == null)
                {
                    return;
                }

                // Errors in either the tool's own validation context or the boxed alignment's
                // context stop creation, and the tool stays initialized so the user can correct
                // them.
                this.HasErrors = this.ValidationContext.HasAnyErrors || this.selectedAlignmentViewModel.BoxingContext.ValidationContext.HasAnyErrors;

                if (this.HasErrors)
                {
                    return;
                }

                // Entry 0 of Layers is always the factory default layer that InitializeLayer
                // places first. Choosing it, or choosing nothing, leaves the alignment with no
                // explicit layer.
                if (this.selectedAlignmentViewModel.SelectedLayer == null || this.selectedAlignmentViewModel.SelectedLayer == this.selectedAlignmentViewModel.Layers[0])
                {
                    this.selectedAlignmentViewModel.Layer = null;
                }
                else
                {
                    // Any other entry is boxed through TryBoxAdditional before it is assigned. An
                    // entry that carries no layer leaves Layer as it was.
                    ILayer layer = ((LayerViewModelProvider.LayerPropertyViewModel)this.selectedAlignmentViewModel.SelectedLayer)?.Layer;

                    if (layer != null)
                    {
                        this.selectedAlignmentViewModel.Layer = this.selectedAlignmentViewModel.TryBoxAdditional<ILayer>(layer);
                    }
                }

                // Commit pushes the view model's edits into the boxed Alignment before that object
                // is wrapped in the create operation, so the operation carries the final values.
                this.selectedAlignmentViewModel.Commit();

                List<Operation> operations = new List<Operation> { Operation.Factory.NewCreateOperation((IEntity)this.selectedAlignmentViewModel.BoxedObject) };

                // A single create is still routed through NewSingleOrCompositeOperation.
                // Synchronized notification delivers the result to OnOperationExecuted.
                this.DocumentContext.Catalog.History.Do(Operation.Factory.NewSingleOrCompositeOperation(operations), this.OnOperationExecuted, OperationNotificationOptions.Synchronized);

                // Clears the remembered code and layer state and deselects the alignment, which
                // detaches its handlers. The tool must be initialized again before it can create
                // another alignment.
                this.UnInitialize();
            }
        }

        /// <summary>
        /// Appends one rule, the name check, to the base class rules.
        /// </summary>
        public override IEnumerable<ValidationRuleContainer> GetValidationRules()
        {
            return base.GetValidationRules().Concat(
                                                    new[]
                                                        {
                                                            ValidationRuleContainer.Simple(this, () => this.SelectedAlignmentViewModelName, this.ValidateName)
                                                        });
        }

        /// <summary>
        /// The layer factory and provider are captured before CreateAndSelectAlignment, because
        /// selecting the new view model runs InitializeLayer, which needs both.
        /// </summary>
        public override void Initialize(object o)
        {
            this.projectPerspective = this.DocumentContext.Perspective as ProjectPerspective;

            if (this.projectPerspective != null)
            {
                this.layerFactory = this.projectPerspective.LayerFactory;
                this.layerProvider = this.projectPerspective.LayerProvider;
            }

            this.CreateAndSelectAlignment();

            this.RefreshAlignmentProperties();
        }

        public void OpenEditCodeAttributesFlyout()
        {
            // Stores the return value of ActivateFlyout, so the flag follows whether the flyout
            // actually opened.
            this.IsEditCodeAttributesFlyoutOpen = ActivateFlyout(this.EditCodeAttributesFlyoutViewModel);
        }

        /// <summary>
        /// The result of CanPickItem is discarded, so picking never changes the alignment.
        /// </summary>
        public override void PickItem(IIntersectionResult item, Ray3 worldRay, Vector3D worldPos)
        {
            this.CanPickItem(item);
        }

        public override void Reset()
        {
        }

        /// <summary>
        /// The base teardown runs first. Setting SelectedAlignmentViewModel to null goes last, so
        /// the setter detaches the current view model's handlers and refreshes the bindings.
        /// </summary>
        public override void UnInitialize()
        {
            base.UnInitialize();

            this.defaultCodeInfoViewModel = CodeInfoViewModel.NoCode;
            this.defaultCodeInstanceViewModel = null;
            this.defaultLayer = null;

            this.SelectedAlignmentViewModel = null;
        }

        #endregion

        /// <summary>
        /// A reload, or any change to layers, code tables, code lookup tables or generic settings,
        /// rebuilds the code list and layer list of the same view model. Unsubscribing first keeps
        /// the handlers from being attached twice. InitializeCode keeps an existing SelectedCode,
        /// and InitializeLayer keeps the current layer pick because ignoreSelection is false.
        /// </summary>
        void IHandle<ModelChangedEventArgs>.Handle(ModelChangedEventArgs message)
        {
            if (message.Reload
                || message.AnyChangesOfType<Layer>()
                || message.AnyChangesOfType<CodeLookupTable>()
                || message.AnyChangesOfType<CodeTable>()
                || message.AnyChangesOfType<GenericSettings>())
            {
                this.UnInitializeAlignmentViewModel(this.SelectedAlignmentViewModel);

                this.InitializeAlignmentViewModel(this.SelectedAlignmentViewModel);

                this.RefreshAlignmentProperties();
            }
        }

        protected override void OnOperationExecuted(IOperation operation)
        {
            // Any operation that is not a CreateOperation is logged as a failure, but
            // base.OnOperationExecuted still runs for it.
            CreateOperation createOp = operation as CreateOperation;

            if (createOp != null)
            {
                Alignment alignment = createOp.Context?.Entity as Alignment;

                // A create operation whose entity is not an Alignment returns here and skips the
                // base call.
                if (alignment == null)
                {
                    return;
                }

                ProjectDocumentContext projectDocumentContext = this.DocumentContext as ProjectDocumentContext;

                // The draw command is created and run on the UI thread. Its parameter references
                // the new alignment's Horizontal part through an ObjectReference selector rather
                // than the object itself. A null command is skipped.
                Execute.OnUIThread(
                                   () =>
                                   {
                                       ICommand command = ApplicationCommand.Create("DrawAlignmentCommand", true);

                                       command?.Execute(
                                                        new InfrastructureParameters(
                                                                                     projectDocumentContext,
                                                                                     ObjectProvider<IHorizontalAlignment>.TryCreate(
                                                                                         ObjectReference.Create<Alignment, IHorizontalAlignment>(
                                                                                                                                                 alignment,
                                                                                                                                                 a => a.Horizontal))));
                                   });
            }
            else
            {
                Logger.Error("CreateAlignmentViewModel.OnOperationExecuted: Fail to create alignment.");
            }

            base.OnOperationExecuted(operation);
        }

        /// <summary>
        /// Returns true only when a real code is selected and either the code definition or the
        /// current code instance has at least one attribute. For example, NoCode gives false, and a
        /// code with 0 built-in attributes but an instance holding 2 gives true.
        /// </summary>
        private static bool CanEditCodeAttributes(object alignmentViewModel)
        {
            FeatureEntityViewModel featureEntityViewModel = (FeatureEntityViewModel)alignmentViewModel;

            CodeInfoViewModel selectedCodeInfoViewModel = (CodeInfoViewModel)featureEntityViewModel?.SelectedCode;

            if (selectedCodeInfoViewModel != null && selectedCodeInfoViewModel != CodeInfoViewModel.NoCode)
            {
                bool built_inCodeInstanceAttributes = (selectedCodeInfoViewModel.CodeInfo?.Code?.Attributes?.Count ?? 0) > 0;

                bool userDefinedCodeInstanceAttributes = featureEntityViewModel.CodeInstance?.Attributes != null &&
                                                         featureEntityViewModel.CodeInstance.Attributes.Count > 0;

                return built_inCodeInstanceAttributes || userDefinedCodeInstanceAttributes;
            }

            else
            {
                return false;
            }
        }

        /// <summary>
        /// The alignment and its horizontal part share one timestamp. Assigning
        /// SelectedAlignmentViewModel at the end triggers InitializeAlignmentViewModel on the boxed
        /// result.
        /// </summary>
        private void CreateAndSelectAlignment()
        {
            Alignment alignment = new Alignment();

            alignment.FeatureId = this.CreateNewAlignmentName(this.defaultAlignmentName);
            alignment.DataSource = DataSource.UserEntered;
            alignment.DateTime = DateTime.Now;

            HorizontalAlignment hAlignment = new HorizontalAlignment();
            hAlignment.DateTime = alignment.DateTime;
            hAlignment.Name = this.defaultHorizontalAlignmentName;
            alignment.Horizontal = hAlignment;

            this.SelectedAlignmentViewModel = SproutDomainViewModel.TryBox<AlignmentViewModel>(alignment);
        }

        /// <summary>
        /// Existing feature ids are collected without regard to case. The id of the most recently
        /// modified alignment is passed as the seed, and the default name as the fallback when no
        /// alignment exists.
        /// </summary>
        private string CreateNewAlignmentName(string defaultName)
        {
            HashSet<string> trackNames = this.DocumentContext.QueryCache.Alignments.Select(a => a.FeatureId).ToHashSet(StringComparer.OrdinalIgnoreCase);
            Alignment lastAlignment = this.DocumentContext.QueryCache.Alignments.OrderByDescending(p => p.LastModifiedNoThrow()).FirstOrDefault();

            string lastName = lastAlignment?.FeatureId;

            return NumberedNameBuilder.GetNextName(lastName, trackNames, defaultName);
        }

        /// <summary>
        /// Creates and boxes a style only when none exists, so the three style branches of
        /// OnAlignmentPropertyChanged can write to Style safely.
        /// </summary>
        private void EnsureStyleCreated()
        {
            if (this.SelectedAlignmentViewModel.Style == null)
            {
                this.SelectedAlignmentViewModel.Style = this.SelectedAlignmentViewModel.TryBoxAdditional<IFeatureStyle>(new FeatureStyle());
            }
        }

        /// <summary>
        /// Uses the same lazy pattern for the style picker, built over the given style source.
        /// </summary>
        private void EnsureStylePickerCreated(FeatureStyleSource styleSource)
        {
            if (this.SelectedAlignmentViewModel.StylePicker == null)
            {
                this.SelectedAlignmentViewModel.StylePicker = this.SelectedAlignmentViewModel.TryBoxAdditional<IFeatureStylePicker>(new FeatureStylePicker(styleSource));
            }
        }

        /// <summary>
        /// A null view model is ignored. The PropertyChanged handler is attached before the code
        /// and layer setup, so selections made there reach OnAlignmentPropertyChanged whenever the
        /// view model raises events for them.
        /// </summary>
        private void InitializeAlignmentViewModel(AlignmentViewModel alignmentViewModel)
        {
            if (alignmentViewModel == null)
            {
                return;
            }

            alignmentViewModel.PropertyChanged += this.OnAlignmentPropertyChanged;

            this.InitializeCode(alignmentViewModel);

            this.InitializeLayer(alignmentViewModel, false);
        }

        /// <summary>
        /// The list always starts with NoCode, followed by the line codes sorted by name. An
        /// existing SelectedCode is kept. Otherwise the remembered default is used, or the code
        /// whose name equals the first instance's CodeId.
        /// </summary>
        private void InitializeCode(AlignmentViewModel alignmentViewModel)
        {
            ICodeInstance codeInstance = alignmentViewModel.CodeInstances?.FirstOrDefault();

            BindableCollection<object> availableCodes = new BindableCollection<object> { CodeInfoViewModel.NoCode };
            availableCodes.AddRange(CodeViewModelProvider.Instance.LineCodes.OrderBy(c => c.Name));
            alignmentViewModel.AvailableCodes = availableCodes;

            if (alignmentViewModel.SelectedCode == null)
            {
                if (codeInstance == null)
                {
                    alignmentViewModel.SelectedCode = this.defaultCodeInfoViewModel;
                }
                else
                {
                    // The name match is exact and case-sensitive. If an instance's CodeId is not
                    // among the line codes, a placeholder entry with that id is appended and
                    // selected.
                    alignmentViewModel.SelectedCode = alignmentViewModel.AvailableCodes.FirstOrDefault(ci => ((CodeInfoViewModel)ci).Name.Equals(codeInstance.CodeId));

                    if (alignmentViewModel.SelectedCode == null)
                    {
                        CodeInfoViewModel civiewModel = new CodeInfoViewModel(codeInstance.CodeId);
                        alignmentViewModel.AvailableCodes.Add(civiewModel);

                        alignmentViewModel.SelectedCode = civiewModel;
                    }
                }
            }

            ValidationTargetPath vtp = new ValidationTargetPath(ObjectPath.Create<ITechnicalPoint, IAbstractPoint>(tp => tp.AbstractPoint));

            vtp.AddProperty("CodeInstances");
            vtp.AddProperty("SelectedCode");
            vtp.AddProperty("Easting");
            vtp.AddProperty("Name");
            vtp.AddProperty("Northing");
            vtp.AddProperty("Elevation");
        }

        /// <summary>
        /// The layer is chosen in this order: the user's pick unless ignoreSelection is set; then
        /// the alignment's own layer matched in the provider by kind and name; then the selected
        /// code's layer; and finally the remembered default or the factory default. A code change
        /// passes true to re-resolve the layer.
        /// </summary>
        private void InitializeLayer(AlignmentViewModel alignmentViewModel, bool ignoreSelection)
        {
            CodeInfoViewModel selectedCodeInfoViewModel = alignmentViewModel.SelectedCode as CodeInfoViewModel;

            ILayer newAlignLayer = this.layerFactory.GetDefaultLayer(alignmentViewModel);

            ILayer layer = ((LayerViewModelProvider.LayerPropertyViewModel)alignmentViewModel.SelectedLayer)?.Layer;

            if (ignoreSelection || layer == null)
            {
                if (alignmentViewModel.Layer != null)
                {
                    layer = this.layerProvider.Layers.FirstOrDefault(l => l.LayerKind == alignmentViewModel.Layer.LayerKind && l.Name == alignmentViewModel.Layer.Name) ?? this.defaultLayer ?? newAlignLayer;
                }
                else if (selectedCodeInfoViewModel != null && selectedCodeInfoViewModel != CodeInfoViewModel.NoCode && selectedCodeInfoViewModel.Code != null)
                {
                    layer = ((ICode)selectedCodeInfoViewModel.Code.DomainViewModel).Layer ?? this.defaultLayer ?? newAlignLayer;
                }
                else
                {
                    layer = this.defaultLayer ?? newAlignLayer;
                }
            }

            // By-layer values and value sources are set from the resolved layer's style, and the
            // selected values mirror them, so user edits start from that style.
            alignmentViewModel.ByLayerStrokeColor = layer.Style.StrokeColor;
            alignmentViewModel.ByLayerShadingColor = layer.Style.ShadingColor;
            alignmentViewModel.ByLayerThickness = layer.Style.GetStrokeThickness7200Dpi();
            alignmentViewModel.ByLayerLineStyle = layer.Style.StrokePattern;

            alignmentViewModel.ThicknessValueSource = SelectorValueSource.ByLayer;
            alignmentViewModel.StrokeColorValueSource = SelectorValueSource.ByLayer;
            alignmentViewModel.LineStyleValueSource = SelectorValueSource.ByLayer;

            alignmentViewModel.SelectedThickness = layer.Style.GetStrokeThickness7200Dpi();
            alignmentViewModel.SelectedLineStyle = layer.Style.StrokePattern;
            alignmentViewModel.SelectedStrokeColor = layer.Style.StrokeColor;

            // Notifications are switched off while the list is rebuilt, then a single Refresh is
            // raised. Entry 0 is always the factory default layer, which Create relies on.
            alignmentViewModel.Layers.IsNotifying = false;

            alignmentViewModel.Layers.Clear();
            alignmentViewModel.Layers.Add(new LayerViewModelProvider.LayerPropertyViewModel(newAlignLayer));
            alignmentViewModel.Layers.AddRange(LayerViewModelProvider.Instance.ThematicLayers.ToList<object>());

            alignmentViewModel.Layers.IsNotifying = true;

            alignmentViewModel.Layers.Refresh();

            // Selects the entry identical to the resolved layer, or entry 0 when none matches. The
            // LayerChanged handler is attached only to the selected entry.
            alignmentViewModel.SelectedLayer = alignmentViewModel.Layers.OfType<LayerViewModelProvider.LayerPropertyViewModel>().FirstOrDefault(l => l.Layer.IsIdentical(layer)) ?? alignmentViewModel.Layers[0];

            ((LayerViewModelProvider.LayerPropertyViewModel)alignmentViewModel.SelectedLayer).LayerChanged += this.LayerSettingsChanged;
        }
            
        /// <summary>
        /// Persists a visibility or lock toggle only when it differs from the underlying layer. The
        /// layer is cloned when it is read-only before it is modified, and is then saved as the
        /// only changed layer.
        /// </summary>
        private void LayerSettingsChanged(object sender, EventArgs e)
        {
            LayerViewModelProvider.LayerPropertyViewModel layerProperty = sender as LayerViewModelProvider.LayerPropertyViewModel;

            if (layerProperty != null)
            {
                if (layerProperty.IsVisible != layerProperty.Layer.IsVisible || layerProperty.IsLocked != layerProperty.Layer.IsLocked)
                {
                    ILayer layer = layerProperty.Layer.CloneIfReadOnly();

                    layer.IsVisible = layerProperty.IsVisible;
                    layer.IsLocked = layerProperty.IsLocked;

                    this.projectPerspective.LayerProvider.SaveChanges(null, new List<ILayer> { layer }, null);
                }
            }
        }

        /// <summary>
        /// OnOk runs first. The edited code instance is then remembered for reuse on the next code
        /// change, and errors are re-announced for each validated property so that bindings query
        /// them again.
        /// </summary>
        private void OnAcceptEditCodeAttributesFlyout(object obj)
        {
            if (this.EditCodeAttributesFlyoutViewModel == null)
            {
                return;
            }

            this.EditCodeAttributesFlyoutViewModel.OnOk(obj);

            IAbstractPointViewModel avm = this.EditCodeAttributesFlyoutViewModel.CodeContainer as IAbstractPointViewModel;

            if (avm != null)
            {
                this.defaultCodeInstanceViewModel = avm.CodeInstance as CodeInstanceViewModel;

                CodeInfoViewModel.RefreshCodeAttributeSummary(avm);

                foreach (string name in avm.ValidationContext.GetValidatedProperties(avm))
                {
                    avm.NotifyOfErrorChange(name);
                }
            }

            // The flyout closes only when it reports no errors; otherwise it stays open for
            // correction.
            if (!this.EditCodeAttributesFlyoutViewModel.HasErrors)
            {
                this.IsEditCodeAttributesFlyoutOpen = DeactivateFlyout(this.EditCodeAttributesFlyoutViewModel);
            }
        }

        /// <summary>
        /// Dispatches on the property name. Each branch returns once it has run, so only one branch
        /// handles a given change.
        /// </summary>
        private void OnAlignmentPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            AlignmentViewModel avm = sender as AlignmentViewModel;

            if (avm == null)
            {
                return;
            }

            if (string.Equals(e.PropertyName, "SelectedCode"))
            {
                // The layer is re-resolved with ignoreSelection set, so the new code's layer
                // replaces the current pick.
                this.InitializeLayer(this.SelectedAlignmentViewModel, true);

                this.defaultCodeInfoViewModel = (CodeInfoViewModel)avm.SelectedCode;

                // A remembered instance that belongs to a different code is dropped, so one code's
                // attributes are never cloned onto another.
                if (this.defaultCodeInstanceViewModel != null && !string.Equals(this.defaultCodeInfoViewModel.Name, this.defaultCodeInstanceViewModel.CodeId))
                {
                    this.defaultCodeInstanceViewModel = null;
                }

                if (this.defaultCodeInfoViewModel != null && this.defaultCodeInfoViewModel != CodeInfoViewModel.NoCode)
                {
                    // An existing instance of the same code is reused. Otherwise a blank instance
                    // is made, or a clone of the committed remembered one, which is then boxed and
                    // set as the only code instance. Choosing NoCode leaves the code instances
                    // untouched.
                    bool isCodeInstanceCurrent = avm.CodeInstances != null
                                                 && avm.CodeInstances.Count != 0
                                                 && string.Equals(this.defaultCodeInfoViewModel.Name, avm.CodeInstance?.CodeId);

                    if (!isCodeInstanceCurrent)
                    {
                        ICodeInstance codeInstance;

                        if (this.defaultCodeInstanceViewModel == null)
                        {
                            codeInstance = new CodeInstance(this.defaultCodeInfoViewModel.Name);
                        }
                        else
                        {
                            this.defaultCodeInstanceViewModel.Commit();

                            codeInstance = (ICodeInstance)CloneFactoryExtensions.Clone(((IMetadataProvider)this.defaultCodeInstanceViewModel).BoxedObject());
                        }

                        this.defaultCodeInstanceViewModel = avm.TryBoxAdditional<ICodeInstance>(codeInstance) as CodeInstanceViewModel;

                        this.SelectedAlignmentViewModel.CodeInstances = new List<ICodeInstance> { (ICodeInstance)this.defaultCodeInstanceViewModel };
                    }

                    // These notifications make bindings and validation read the instances and the
                    // name again.
                    this.SelectedAlignmentViewModel.NotifyOfPropertyChange("CodeInstances");

                    this.SelectedAlignmentViewModel.NotifyOfPropertyChange("Name");
                }

                CodeInfoViewModel.RefreshCodeAttributeSummary(avm);

                this.CanOpenEditCodeAttributesFlyout = CanEditCodeAttributes(avm);
                return;
            }

            if (string.Equals(e.PropertyName, "SelectedLayer"))
            {
                // Handles a change of layer. Only entries that wrap a layer are handled here.
                LayerViewModelProvider.LayerPropertyViewModel vm = avm.SelectedLayer as LayerViewModelProvider.LayerPropertyViewModel;

                if (vm == null)
                {
                    return;
                }

                vm.LayerChanged += this.LayerSettingsChanged;

                // The pick is remembered even when its layer is null, so later InitializeLayer
                // calls fall through to the code's layer or the factory default.
                this.defaultLayer = vm.Layer;

                if (vm.Layer == null)
                {
                    return;
                }

                avm.ByLayerStrokeColor = vm.Layer.Style.StrokeColor;
                avm.ByLayerShadingColor = vm.Layer.Style.ShadingColor;
                avm.ByLayerThickness = vm.Layer.Style.GetStrokeThickness7200Dpi();
                avm.ByLayerLineStyle = vm.Layer.Style.StrokePattern;

                // When no code is selected, or it has no CodeInfo, the perspective derives one
                // from the boxed feature. LayerSource becomes Default when the factory's default
                // layer for that code equals the pick, and Pick otherwise.
                CodeInfo codeInfo = ((CodeInfoViewModel)avm.SelectedCode)?.CodeInfo ?? this.projectPerspective.CodeInfoFactory.GetPointCodeInfo((IFeature)avm.BoxedObject);

                avm.LayerSource = this.layerFactory.GetLayer(avm, LayerSource.Default, codeInfo, out LayerSource dummy).IsIdentical(vm.Layer.Id()) ? LayerSource.Default : LayerSource.Pick;
                return;
            }

            // The three style branches write into a Style created on first use, so a new alignment
            // has no Style until the user changes color, thickness or line style.
            if (string.Equals(e.PropertyName, "SelectedStrokeColor"))
            {
                this.EnsureStyleCreated();
                this.SelectedAlignmentViewModel.Style.StrokeColor = avm.SelectedStrokeColor;
                return;
            }

            if (string.Equals(e.PropertyName, "SelectedThickness"))
            {
                this.EnsureStyleCreated();
                this.SelectedAlignmentViewModel.Style.SetStrokeThickness7200Dpi(avm.SelectedThickness);
                return;
            }

            if (string.Equals(e.PropertyName, "SelectedLineStyle"))
            {
                this.EnsureStyleCreated();
                this.SelectedAlignmentViewModel.Style.StrokePattern = avm.SelectedLineStyle;
            }
        }

        /// <summary>
        /// Unlike accept, cancel always closes the flyout and does not remember the code instance.
        /// </summary>
        private void OnCancelEditCodeAttributesFlyout(object obj)
        {
            if (this.EditCodeAttributesFlyoutViewModel == null)
            {
                return;
            }

            this.EditCodeAttributesFlyoutViewModel.OnCancel(obj);

            IAbstractPointViewModel avm = this.EditCodeAttributesFlyoutViewModel.CodeContainer as IAbstractPointViewModel;

            if (avm != null)
            {
                CodeInfoViewModel.RefreshCodeAttributeSummary(avm);
            }

            this.IsEditCodeAttributesFlyoutOpen = DeactivateFlyout(this.EditCodeAttributesFlyoutViewModel);
        }

        /// <summary>
        /// Nothing is done without a live project perspective, a selection and current
        /// infrastructure settings. The station label is computed later on the UI thread, from the
        /// settings captured here.
        /// </summary>
        private void RefreshAlignmentProperties()
        {
            if (this.projectPerspective == null || this.projectPerspective.IsDisposed || this.SelectedAlignmentViewModel == null)
            {
                return;
            }

            var infrastructureSettings = this.projectPerspective.InfrastructureSettings.Current;

            if (infrastructureSettings == null)
            {
                return;
            }

            Execute.OnUIThreadAsync(
                                    () =>
                                    {
                                        this.SelectedAlignmentViewModel.StartStationChainageDisplayName = infrastructureSettings.StationLabel(this, "StartStationChainage");
                                    });
        }

        /// <summary>
        /// Tolerates null. Only the selected layer entry's LayerChanged handler is detached,
        /// matching the single entry that InitializeLayer subscribes.
        /// </summary>
        private void UnInitializeAlignmentViewModel(AlignmentViewModel alignmentViewModel)
        {
            LayerViewModelProvider.LayerPropertyViewModel layerProperty = alignmentViewModel?.SelectedLayer as LayerViewModelProvider.LayerPropertyViewModel;

            if (layerProperty != null)
            {
                layerProperty.LayerChanged -= this.LayerSettingsChanged;
            }

            if (alignmentViewModel != null)
            {
                alignmentViewModel.PropertyChanged -= this.OnAlignmentPropertyChanged;
            }
        }

        /// <summary>
        /// Validate the corredct of alignment name
        /// </summary>
        /// <returns>Validate Error String</returns>
        private string ValidateName()
        {
            // Returns a message for an empty name, or for a name that matches an existing
            // alignment's id when case is ignored. For example, "Alignment 1" is rejected when
            // "alignment 1" exists. An empty string means the name is valid.
            if (!string.IsNullOrEmpty(this.SelectedAlignmentViewModelName))
            {
                if (this.DocumentContext.QueryCache.Alignments.Any(a => StringComparer.OrdinalIgnoreCase.Compare(a.FeatureId, this.SelectedAlignmentViewModelName) == 0))
                {
                    return Resources.ToolTip_Field_Name_Is_Empty_Or_Already_Exists;
                }

                return string.Empty;
            }

            return Resources.ToolTip_Field_Name_Is_Empty_Or_Already_Exists;
        }
    }
}
