/*
 * Presents a transformation set in the property grid and writes the user's edits back into it.
 * GetPropertyDefinitions casts the view model, builds the property list, attaches a flyout to each
 * transformation, ellipsoid, projection, geoid model and CSCS model definition it finds, and
 * clears old validation results. While attached, view model property changes are passed on to the
 * matching flyout. ApplyModifications copies the current selections into the view model and
 * returns import operations for file-based models the document does not yet hold, and IsModified
 * compares those selections with the boxed entity. A routed command copies the set into the global
 * catalog when a lazily loaded snapshot of that catalog does not already contain it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Input;
using Telerik.Windows.Controls.Data.PropertyGrid;
using Caliburn.Micro;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.CoordinateSystems;
using Alrinor.Sprout.Dom.CoordinateSystems.Projections;
using Alrinor.Sprout.Dom.CoordinateSystems.Transformations;
using Alrinor.Sprout.Dom.Extended.CoordinateSystems;
using Alrinor.Sprout.Dom.Persistence;
using Alrinor.Sprout.Dom.Windows;
using Alrinor.Sprout.Dom.Windows.CoordinateSystems;
using Alrinor.Sprout.Dom.Windows.CoordinateSystems.Projections;
using Alrinor.Sprout.Dom.Windows.CoordinateSystems.Transformations;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Operations;
using Alrinor.Sprout.Workspace;
using Alrinor.Sprout.Windows.Components.Flyouts.ViewModels;
using Alrinor.Sprout.Windows.Components.PropertyViewer.Properties;
using Alrinor.Sprout.Windows.Controls;

namespace Alrinor.Sprout.Windows.Components.PropertyViewer
{
    /// <summary>
    /// Besides presenting ITransformationSet entities, the class receives global catalog change
    /// messages through the event aggregator so that its catalog snapshot can be reloaded.
    /// </summary>
    internal sealed class TransformationSetPresenter :
            EntityPresenter<ITransformationSet>,
            IHandle<Interactivity.GlobalCatalogChangedEventArgs>
    {
        /// <summary>
        /// Resolved from the active session on first read. Lazy&lt;T&gt; built from a factory
        /// caches a thrown exception, so if no session is active on first access, later reads throw
        /// the same exception again.
        /// </summary>
        private readonly Lazy<GlobalPerspective> coordinateSystemPerspective;
        /// <summary>
        /// Each flyout view model is created in GetPropertyDefinitions only when its property
        /// definition is present, so any of them may stay null; OnPropertyChanged therefore calls
        /// them with null-conditional access.
        /// </summary>
        private CscsModelFlyoutViewModel cscsModelFlyoutViewModel;
        private EllipsoidFlyoutViewModel ellipsoidFlyoutViewModel;
        private GeoidModelFlyoutViewModel geoidModelFlyoutViewModel;
        /// <summary>
        /// Snapshot of the global catalog's transformation sets. It is created on attach and set to
        /// null on detach, and CanCopyToGlobal treats null as not connected. A catalog change
        /// replaces it with a fresh Lazy so that the next read loads the catalog again.
        /// </summary>
        private Lazy<EntitySet<ITransformationSet>> globalTransformationSets;
        private ProjectionFlyoutViewModel projectionFlyoutViewModel;
        private TransformationFlyoutViewModel transformationFlyoutViewModel;
        /// <summary>
        /// Typed copy of ViewModel. GetPropertyDefinitions assigns it with an "as" cast, so it can
        /// be null; ApplyModifications and OnPresenterAttached assign it with a direct cast, but
        /// only when it is still null.
        /// </summary>
        private TransformationSetViewModel transformationSetViewModel;

        #region Constructors

        public TransformationSetPresenter(PropertyGridViewModel propertyViewModel) : base(propertyViewModel)
        {
            // The subscription is made in the constructor, so catalog messages reach Handle
            // whether or not the presenter is attached at that moment.
            Core.Modularity.ServiceProvider.Current.GetExport<IEventAggregator>().Value.Subscribe(this);

            // Deferring the lookup means an active session is only needed once the global catalog
            // is actually read through LoadGlobalCoordinateSystems.
            coordinateSystemPerspective = new Lazy<GlobalPerspective>(() =>
            {
                var activeSession = Workspace.Session.SessionManager.Instance.ActiveSession;
                if (activeSession == null)
                {
                    throw new Workspace.Session.ActiveSessionRequiredException();
                }

                // The session is indexed by the key "global", and the direct cast throws if that
                // entry is not a GlobalPerspective.
                return (GlobalPerspective)activeSession["global"];
            });
        }

        #endregion

        #region Private Properties

        /// <summary>
        ///     Lazy acess (and caching) for the active global perspective.
        /// </summary>
        private GlobalPerspective CoordinateSystemPerspective
        {
            get { return coordinateSystemPerspective.Value; }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Saves all modifications.
        /// </summary>
        public override ICollection<Operation> ApplyModifications()
        {
            // Can run before OnPresenterAttached or GetPropertyDefinitions has set the field; the
            // direct cast throws InvalidCastException if ViewModel has another type.
            if (transformationSetViewModel == null)
            {
                transformationSetViewModel = (TransformationSetViewModel) ViewModel;
            }

            var operations = new List<Operation>();

            // Ellipsoid holds the applied value and CurrentEllipsoid the editor's selection, with
            // EmptyEllipsoid standing for "none". If an old value exists and the selection is
            // empty, the value is cleared; if the selection differs, it is replaced. If there is
            // no old value, any non-empty selection is assigned. No old value with an empty
            // selection leaves things untouched. The static Equals handles null on either side.
            var oldEllipsoid = (EllipsoidViewModel) transformationSetViewModel.Ellipsoid;
            var currentEllipsoid = (EllipsoidViewModel) transformationSetViewModel.CurrentEllipsoid;
            if (oldEllipsoid != null)
            {
                if (Equals(currentEllipsoid, transformationSetViewModel.EmptyEllipsoid))
                {
                    transformationSetViewModel.Ellipsoid = null;
                }
                else if (!Equals(currentEllipsoid, oldEllipsoid))
                {
                    transformationSetViewModel.Ellipsoid = currentEllipsoid;
                }
            }
            else
            {
                if (!Equals(currentEllipsoid, transformationSetViewModel.EmptyEllipsoid))
                {
                    transformationSetViewModel.Ellipsoid = currentEllipsoid;
                }
            }


            // Projection follows the same four cases as the ellipsoid, with EmptyProjection as the
            // "none" marker.
            var oldProjection = (ProjectionViewModel) transformationSetViewModel.Projection;
            var currentProjection = (ProjectionViewModel) transformationSetViewModel.CurrentProjection;
            if (oldProjection != null)
            {
                if (Equals(currentProjection, transformationSetViewModel.EmptyProjection))
                {
                    transformationSetViewModel.Projection = null;
                }
                else if (!Equals(currentProjection, oldProjection))
                {
                    transformationSetViewModel.Projection = currentProjection;
                }
            }
            else
            {
                if (!Equals(currentProjection, transformationSetViewModel.EmptyProjection))
                {
                    transformationSetViewModel.Projection = currentProjection;
                }
            }

         

            // Skipped only when there is no old geoid model and the selection is the empty marker.
            // Otherwise nothing happens unless old and current differ. An empty selection clears
            // the value; a file-based selection is either matched to a model the document already
            // has or imported; any other selection is assigned directly.
            var oldGeoidModel = (GeoidModelViewModel) transformationSetViewModel.GeoidModel;
            var currentGeoidModel = (GeoidModelViewModel) transformationSetViewModel.CurrentGeoidModel;
            if (oldGeoidModel != null || !Equals(currentGeoidModel, transformationSetViewModel.EmptyGeoidModel))
            {
                if (!Equals(oldGeoidModel, currentGeoidModel))
                {
                    if (Equals(currentGeoidModel, transformationSetViewModel.EmptyGeoidModel))
                    {
                        transformationSetViewModel.GeoidModel = null;
                    }
                    else
                    {
                        // For a file-based model, the document's QueryCache is searched first.
                        // When QueryCache is null, the lookup is skipped and the import path is
                        // taken.
                        if (currentGeoidModel.HasFullFileName())
                        {
                            GeoidModel existingGeoidModel;
                            if (DocumentContext.QueryCache != null && GeoidModelManager.Instance.TryGetGeoidModel(DocumentContext.QueryCache.GeoidModels, currentGeoidModel, out existingGeoidModel))
                            {
                                // A match reuses the document's existing entity, wrapped through
                                // the view model's boxing, instead of importing a second copy.
                                transformationSetViewModel.GeoidModel = transformationSetViewModel.TryBoxAdditional<IGeoidModel>(existingGeoidModel);
                            }
                            else
                            {
                                transformationSetViewModel.GeoidModel = currentGeoidModel;
                                // Commit runs before BoxedObject is read, and the resulting
                                // ImportGeoidModelOperation is returned to the caller, who runs
                                // it; this method does not import anything itself.
                                currentGeoidModel.Commit();
                                operations.Add(new ImportGeoidModelOperation((IGeoidModel) currentGeoidModel.BoxedObject));
                            }
                        }
                        else if (!Equals(currentGeoidModel, transformationSetViewModel.GeoidModel))
                        {
                            transformationSetViewModel.GeoidModel = currentGeoidModel;
                        }
                    }
                }
            }

            // The CSCS model follows the same path as the geoid model: empty selection clears, a
            // file-based selection is matched in QueryCache.CscsModels or imported, and anything
            // else is assigned directly.
            var oldCscsModel = (CscsModelViewModel) transformationSetViewModel.CscsModel;
            var currentCscsModel = (CscsModelViewModel) transformationSetViewModel.CurrentCscsModel;
            if (oldCscsModel != null || !Equals(currentCscsModel, transformationSetViewModel.EmptyCscsModel))
            {
                if (!Equals(oldCscsModel, currentCscsModel))
                {
                    if (Equals(currentCscsModel, transformationSetViewModel.EmptyCscsModel))
                    {
                        transformationSetViewModel.CscsModel = null;
                    }
                    else
                    {
                        if (currentCscsModel.HasFullFileName())
                        {
                            CscsModel existingCscsModel;
                            if (DocumentContext.QueryCache != null && CscsModelManager.Instance.TryGetCscsModel(DocumentContext.QueryCache.CscsModels, currentCscsModel, out existingCscsModel))
                            {
                                transformationSetViewModel.CscsModel = transformationSetViewModel.TryBoxAdditional<ICscsModel>(existingCscsModel);
                            }
                            else
                            {
                                transformationSetViewModel.CscsModel = currentCscsModel;
                                currentCscsModel.Commit();
                                operations.Add(new ImportCscsModelOperation((ICscsModel) currentCscsModel.BoxedObject));
                            }
                        }
                        else if (!Equals(currentCscsModel, transformationSetViewModel.CscsModel))
                        {
                            transformationSetViewModel.CscsModel = currentCscsModel;
                        }
                    }
                }
            }
           
            // These checks run after the assignments above, so they see the Projection and
            // Ellipsoid that were just applied. For example, a new set of kind HelmertProjection
            // with both a projection and an ellipsoid becomes TwoStep.
            if (IsCreateObjectMode)
            {
                // Set transformation set kind and datum uppon creation

                if (transformationSetViewModel.TransformationSetKind == TransformationSetKind.HelmertProjection
                    && transformationSetViewModel.Projection != null
                    && transformationSetViewModel.Ellipsoid != null)
                {
                    transformationSetViewModel.TransformationSetKind = TransformationSetKind.TwoStep;
                }
                 
                // The target datum is derived only when none was chosen, so a datum set explicitly
                // by the user is kept.
                if (transformationSetViewModel.TargetDatum == GeodeticDatumKind.None)
                {
                    transformationSetViewModel.TargetDatum = transformationSetViewModel.DetermineTargetDatum();
                }
            }

            // The list holds only import operations and is empty when no new file-based model was
            // selected; all other changes were applied directly to the view model.
            return operations;
        }

        /// <summary>
        ///     Inform ContextMenu for CommandBinding
        /// </summary>
        public override IEnumerable<CommandBinding> GetCommandBindings()
        {
            // Only one binding is produced, and its CanExecute handler decides whether the context
            // menu entry is enabled.
            yield return new CommandBinding(Commands.SendCoordinateSystemToGlobalCatalog, SendCoordinateSystemToGlobalCatalog, CanSendCoordinateSystemToGlobalCatalog);
        }

        public override List<PropertyDefinition> GetPropertyDefinitions()
        {
            // Returns null instead of a list when ViewModel is not a TransformationSetViewModel or
            // when no extended set can be created for the document's perspective.
            transformationSetViewModel = ViewModel as TransformationSetViewModel;
            if (transformationSetViewModel?.CreateExtended<ExtendedTransformationSet>(DocumentContext.Perspective) == null)
            {
                return null;
            }

            var propertyDefinitions = new List<PropertyDefinition>();

            if (DocumentContext?.Perspective is Workspace.Project.ProjectPerspective
                && !IsCreateObjectMode)
            {
                propertyDefinitions.Add(GetPropertyDefinition("Name"));
            }
            else
            {
                propertyDefinitions.Add(GetPropertyDefinition("Name"));
            }

            // Flyouts below are attached by searching this list for definitions whose display name
            // equals a resource string. A definition missing from the list means no flyout for
            // that property.
            propertyDefinitions.AddRange(GetPropertyDefinitions("TransformationSetKind"));

            // string.Equals is an ordinal comparison, and FirstOrDefault takes the first
            // definition with a matching name.
            var transformationPropertyDefinition = propertyDefinitions.FirstOrDefault(p => string.Equals(p.DisplayName, Resources.PropertyDefinitionName_Transformation));
            if (transformationPropertyDefinition != null)
            {
                transformationFlyoutViewModel = new TransformationFlyoutViewModel(transformationSetViewModel, DocumentContext);
                RegisterPropertyFlyout("TransformationFlyout", new EnhancedFlyout { Title = Resources.FlyoutTitle_Transformation }, transformationFlyoutViewModel, transformationPropertyDefinition);
            }

            var ellipsoidPropertyDefinition = propertyDefinitions.FirstOrDefault(p => string.Equals(p.DisplayName, Resources.PropertyDefinitionName_Ellipsoid));
            if (ellipsoidPropertyDefinition != null)
            {
                // The flyout starts from the selection at this moment; later changes reach it
                // through OnPropertyChanged.
                ellipsoidFlyoutViewModel = new EllipsoidFlyoutViewModel(transformationSetViewModel.CurrentEllipsoid, DocumentContext);
                RegisterPropertyFlyout("EllipsoidFlyout", new EnhancedFlyout { Title = Resources.FlyoutTitle_Ellipsoid }, ellipsoidFlyoutViewModel, ellipsoidPropertyDefinition);
            }

            var projectionPropertyDefinition = propertyDefinitions.FirstOrDefault(p => string.Equals(p.DisplayName, Resources.PropertyDefinitionName_Projection));
            if (projectionPropertyDefinition != null)
            { 
                // When the projected transformation's parameter is an ITwostep, the flyout shows
                // that step's original projection name and projection; otherwise it shows
                // CurrentProjection.
                var projector = transformationSetViewModel.ProjectedTransformation?.TransformationParam as ITwostep;
                projectionFlyoutViewModel = projector != null ? new ProjectionFlyoutViewModel(projector.OriginalProjectionName, projector.Projection, DocumentContext) : new ProjectionFlyoutViewModel(transformationSetViewModel.CurrentProjection, DocumentContext);
                RegisterPropertyFlyout("ProjectionFlyout", new EnhancedFlyout { Title = Resources.FlyoutTitle_Projection }, projectionFlyoutViewModel, projectionPropertyDefinition);
            }

            var geoidModelPropertyDefinition = propertyDefinitions.FirstOrDefault(p => string.Equals(p.DisplayName, Resources.PropertyDefinitionName_GeoidModel));
            if (geoidModelPropertyDefinition != null)
            {
                // The geoid and CSCS flyouts receive the whole view model rather than only the
                // current selection.
                geoidModelFlyoutViewModel = new GeoidModelFlyoutViewModel(transformationSetViewModel, DocumentContext);
                RegisterPropertyFlyout("GeoidModelFlyout", new EnhancedFlyout { Title = Resources.FlyoutTitle_GeoidModel }, geoidModelFlyoutViewModel, geoidModelPropertyDefinition);    
            }

            var cscsModelPropertyDefinition = propertyDefinitions.FirstOrDefault(p => string.Equals(p.DisplayName, Resources.PropertyDefinitionName_CSCSModel));
            if (cscsModelPropertyDefinition != null)
            {
                cscsModelFlyoutViewModel = new CscsModelFlyoutViewModel(transformationSetViewModel, DocumentContext);
                RegisterPropertyFlyout("CSCSModelFlyout", new EnhancedFlyout { Title = Resources.FlyoutTitle_CscsModel }, cscsModelFlyoutViewModel, cscsModelPropertyDefinition);
            }

            // Clears validation results on every geoid model, CSCS model, transformation and
            // ellipsoid view model in the lists, so each build of the grid starts without old
            // results on those items. OfType skips entries of other types and nulls.
            var boxingContext = transformationSetViewModel.BoxingContext;
            var validationContext = boxingContext.ValidationContext;
            foreach (var geoidModelViewModel in transformationSetViewModel.GeoidModels.OfType<GeoidModelViewModel>())
            {
                validationContext.ClearValidationsOnTarget(geoidModelViewModel);
            }

            foreach (var cscsModelViewModel in transformationSetViewModel.CscsModels.OfType<CscsModelViewModel>())
            {
                validationContext.ClearValidationsOnTarget(cscsModelViewModel);
            }
            
            foreach (var descriptiveModelViewModel in
                transformationSetViewModel.Transformations.OfType<TransformationViewModel>())
            {
                validationContext.ClearValidationsOnTarget(descriptiveModelViewModel);
            }

            foreach (var ellipsoidViewModel in transformationSetViewModel.Ellipsoids.OfType<EllipsoidViewModel>())
            {
                validationContext.ClearValidationsOnTarget(ellipsoidViewModel);
            }

            return propertyDefinitions;
        }

        /// <summary>
        ///     Indicates if this presenter contains any modified data.
        /// </summary>
        /// <returns>
        ///     <c>true</c> if data has been modified, otherwise <c>false</c>.
        /// </returns>
        public override bool IsModified()
        {
            // Without a view model, or when its boxed object is not a TransformationSet, nothing
            // counts as modified.
            if (transformationSetViewModel == null)
            {
                return false;
            }

            var set = transformationSetViewModel.BoxedObject as TransformationSet;
            if (set == null)
            {
                return false;
            }

            // Each component gets two checks against the entity. First, a value on the entity with
            // a null or empty selection means modified. Second, unless the entity has none and the
            // selection is the empty marker, the entity is compared with the selection's boxed
            // object. For example, entity null and selection null gives !Equals(null,
            // EmptyEllipsoid), which enters the block, then Equals(null, null), which is not
            // modified.
            var ellipsoid = (IEllipsoid)set.Ellipsoid;
            var currentEllipsoid = transformationSetViewModel.CurrentEllipsoid as EllipsoidViewModel;
            if (ellipsoid != null && (currentEllipsoid == null || Equals(currentEllipsoid, transformationSetViewModel.EmptyEllipsoid)))
            {
                return true;
            }

            if (ellipsoid != null || !Equals(currentEllipsoid, transformationSetViewModel.EmptyEllipsoid))
            {
                var ellipsoidEntity = currentEllipsoid?.BoxedObject as Ellipsoid;
                if (!Equals(ellipsoid, ellipsoidEntity))
                {
                    return true;
                }
            }

            // Projection, geoid model and CSCS model are checked in that order with the same two
            // tests, and the method returns at the first difference.
            var projection = set.Projection as IProjection;
            var currentProjection = transformationSetViewModel.CurrentProjection as ProjectionViewModel;
            if (projection != null && (currentProjection == null || Equals(currentProjection, transformationSetViewModel.EmptyProjection)))
            {
                return true;
            }

            if (projection != null || !Equals(currentProjection, transformationSetViewModel.EmptyProjection))
            {
                var projectionEntity = currentProjection?.BoxedObject as Projection;
                if (!Equals(projection, projectionEntity))
                {
                    return true;
                }
            }

            var geoidModel = (IGeoidModel)set.GeoidModel;
            var currentGeoidModel = transformationSetViewModel.CurrentGeoidModel as GeoidModelViewModel;
            if (geoidModel != null && (currentGeoidModel == null || Equals(currentGeoidModel, transformationSetViewModel.EmptyGeoidModel)))
            {
                return true;
            }

            if (geoidModel != null || !Equals(currentGeoidModel, transformationSetViewModel.EmptyGeoidModel))
            {
                var geoidModelEntity = currentGeoidModel?.BoxedObject as GeoidModel;
                if (!Equals(geoidModel, geoidModelEntity))
                {
                    return true;
                }
            }

            var cscsModel = set.CscsModel as ICscsModel;
            var currentCscsModel = transformationSetViewModel.CurrentCscsModel as CscsModelViewModel;
            if (cscsModel != null && (currentCscsModel == null || Equals(currentCscsModel, transformationSetViewModel.EmptyCscsModel)))
            {
                return true;
            }

            if (cscsModel != null || !Equals(currentCscsModel, transformationSetViewModel.EmptyCscsModel))
            {
                var cscsModelEntity = currentCscsModel?.BoxedObject as CscsModel;
                if (!Equals(cscsModel, cscsModelEntity))
                {
                    return true;
                }
            }

            // Only these four components are compared here; name, kind and transformations are not
            // inspected by this method.
            return false;
        }
        #endregion

        void IHandle<Interactivity.GlobalCatalogChangedEventArgs>.Handle(Interactivity.GlobalCatalogChangedEventArgs message)
        {          
            // Messages for other catalog ids, or changes without any TransformationSet, leave the
            // cached snapshot as it is.
            if (!(message.GlobalCatalogId == "global"))
            {
                return;
            }

            if (!message.AnyChangesOfType<TransformationSet>())
            {
                return;
            }
           
            //
            // Handler: Perform actions related to the current instance
            //
            globalTransformationSets = new Lazy<EntitySet<ITransformationSet>>(LoadGlobalCoordinateSystems);            
        }

        /// <summary>
        /// The base runs first. The PropertyChanged hook here is undone in OnPresenterDetached. An
        /// existing snapshot is kept; a new Lazy is created only when the field is null.
        /// </summary>
        protected override void OnPresenterAttached()
        {
            base.OnPresenterAttached();

            if (transformationSetViewModel == null)
            {
                transformationSetViewModel = (TransformationSetViewModel) ViewModel;
            }

            if (transformationSetViewModel != null)
            {
                transformationSetViewModel.PropertyChanged += OnPropertyChanged;
            }

            if (globalTransformationSets == null)
            {
                globalTransformationSets = new Lazy<EntitySet<ITransformationSet>>(LoadGlobalCoordinateSystems);
            }
        }

        /// <summary>
        /// Clearing the snapshot makes CanCopyToGlobal return false until the presenter is attached
        /// again.
        /// </summary>
        protected override void OnPresenterDetached()
        {
            base.OnPresenterDetached();

            if (transformationSetViewModel != null)
            {
                transformationSetViewModel.PropertyChanged -= OnPropertyChanged;
            }

            globalTransformationSets = null;
        }

        #region Event Handlers
        /// <summary>
        /// The view model is passed in as an ITransformationSet. The first read of Value runs
        /// LoadGlobalCoordinateSystems, which needs an active session. The method returns true only
        /// when the set is not already in the catalog.
        /// </summary>
        bool CanCopyToGlobal(ITransformationSet transformationSet)
        {
            if (transformationSet == null)
            {
                return false;
            }

            // Only if the reference set is connected to the catalog
            if (globalTransformationSets == null)
            {
                return false;
            }

            // Check if the new created or modified element exists in the global catalog
            var isElementInGlobalCatalg = globalTransformationSets.Value.Contains(transformationSet, TransformationSetComparer.Instance);  // Check the UID
            return isElementInGlobalCatalg ? false : true;  
        }

        /// <summary>
        /// ContinueRouting set to false keeps the query from reaching bindings further up the
        /// element tree.
        /// </summary>
        private void CanSendCoordinateSystemToGlobalCatalog(object sender, CanExecuteRoutedEventArgs canExecuteRoutedEventArgs)
        {
            canExecuteRoutedEventArgs.CanExecute = transformationSetViewModel != null && CanCopyToGlobal(transformationSetViewModel);
            canExecuteRoutedEventArgs.ContinueRouting = false;
        }

        private EntitySet<ITransformationSet> LoadGlobalCoordinateSystems()
        {
            // Takes the global perspective's QueryCache transformation sets at load time; the
            // result stays in the Lazy until Handle or detach replaces it.
            return Alrinor.Sprout.Model.MetadataProviderExtensions.ToEntitySet(CoordinateSystemPerspective.QueryCache.TransformationSets.Cast<ITransformationSet>());
        }

        /// <summary>
        /// Dispatch is by property name string. The "Transformation" case refreshes the
        /// transformation flyout and, when the projected transformation is two-step, the projection
        /// flyout too.
        /// </summary>
        private void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (transformationSetViewModel == null)
            {
                return;
            }

            switch (e.PropertyName)
            {
                case "Projection":
                    projectionFlyoutViewModel?.Update(transformationSetViewModel.CurrentProjection);
                    break;
                case "GeoidModel":
                    geoidModelFlyoutViewModel?.Update(transformationSetViewModel.CurrentGeoidModel);
                    break;
                case "CscsModel":
                    cscsModelFlyoutViewModel?.Update(transformationSetViewModel.CurrentCscsModel);
                    break;
                case "Ellipsoid":
                    ellipsoidFlyoutViewModel?.Update(transformationSetViewModel.CurrentEllipsoid);
                    break;
                case "Transformation":
                {
                    transformationFlyoutViewModel?.Update(transformationSetViewModel);
                    var transformation = transformationSetViewModel.ProjectedTransformation?.TransformationParam as ITwostep;
                    if (transformation != null)
                    {
                        projectionFlyoutViewModel?.Update(transformation.OriginalProjectionName, transformation.Projection);
                    }
                    break;
                }
            }
        }

        /// <summary>
        ///     After triggering the command, the TransformationSet is copied into the global catalog.
        /// </summary>
        private void SendCoordinateSystemToGlobalCatalog(object sender, ExecutedRoutedEventArgs executedRoutedEventArgs)
        {                                 
            // The copy only runs from a project perspective, whose catalog is the source of the
            // operation. CanCopyToGlobal is checked here as well as in the CanExecute handler.
            var perspective = DocumentContext?.Perspective as Workspace.Project.ProjectPerspective;
            if (perspective == null)
            {
                return;
            }

            if (transformationSetViewModel == null)
            {
                return;
            }

            if (!CanCopyToGlobal(transformationSetViewModel))
            {
                return;
            }

            // The busy ticket is disposed by the using block after the operation has been pushed.
            using (var ticket = BusyManager.Instance.GetTicket(this.GetType(), "OnCopyToGlobalCatalogExecuted", Resources.Tooltip_ExportToGlobal))
            {                                                             
                // Clone of the current instance for the modification of an import (from project to  base catalog)
                var importableCoordinateSystemClone = Utility.CloneFactoryExtensions.Clone(transformationSetViewModel.BoxedObject as TransformationSet);
                // The Master flag is cleared with a bitmask on the clone only, so the set in the
                // project is unchanged.
                if (importableCoordinateSystemClone.IsMaster())  // No longer need to set MASTER when File is imported in local project catalog
                {
                    importableCoordinateSystemClone.TransformationSetFlags = importableCoordinateSystemClone.TransformationSetFlags & ~TransformationSetFlags.Master;
                }
                // Owners are cleared on the clone, which then goes through the global catalog's
                // History as a CopyCoordinateSystemOperation with the project catalog as source.
                importableCoordinateSystemClone.Owners.Clear();

                ((Alrinor.Sprout.Workspace.Perspective<IGlobalCatalog>)CoordinateSystemPerspective).Catalog.History.Do(new CopyCoordinateSystemOperation(perspective.Catalog, importableCoordinateSystemClone));
            }                             
        }
        #endregion
    }
}
