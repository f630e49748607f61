/*
 * Presents a data source in a property grid and, for formats that can carry a coordinate system,
 * lets the user edit its transformation set through five flyouts: transformation, ellipsoid,
 * projection, geoid model and CSCS model. GetPropertyDefinitions builds the grid rows and the
 * flyout view models, and OnPropertyChanged keeps those flyouts and the validation rules in step
 * with the user's current selections. IsModified compares those selections with the boxed
 * transformation set, and ApplyModifications writes them back and returns the operations to run. A
 * command copies the current transformation set into the "global" catalog, checked against a
 * lazily loaded list of global sets that is rebuilt when that catalog reports TransformationSet
 * changes. The dataSourceViewModel field is filled from ViewModel by whichever of
 * GetPropertyDefinitions, OnPresenterAttached or ApplyModifications runs first.
 */
using Alrinor.Sprout.Core.Modularity;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Persistence;
using Alrinor.Sprout.Dom.Windows;
using Alrinor.Sprout.Dom.Windows.CoordinateSystems;
using Alrinor.Sprout.Dom.Windows.CoordinateSystems.Projections;
using Alrinor.Sprout.Dom.Windows.CoordinateSystems.Transformations;
using Alrinor.Sprout.Dom.CoordinateSystems;
using Alrinor.Sprout.Dom.CoordinateSystems.Projections;
using Alrinor.Sprout.Dom.CoordinateSystems.Transformations;
using Alrinor.Sprout.Interactivity;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Operations;
using Alrinor.Sprout.Windows.Components.Flyouts.ViewModels;
using Alrinor.Sprout.Windows.Controls;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Workspace;
using Alrinor.Sprout.Workspace.Session;
using Caliburn.Micro;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Input;
using Alrinor.Sprout.ComponentModel.Validation;
using Alrinor.Sprout.Windows.Components.PropertyViewer.Properties;
using Telerik.Windows.Controls.Data.PropertyGrid;
using DomainViewModelBase = Alrinor.Sprout.Model.Windows.DomainViewModelBase;
using Ellipsoid = Alrinor.Sprout.Dom.CoordinateSystems.Ellipsoid;

namespace Alrinor.Sprout.Windows.Components.PropertyViewer
{
    internal class DataSourcePresenter : EntityPresenter<IDataSource>,
        IHandle<GlobalCatalogChangedEventArgs>
    {
        /// <summary>
        /// Formats whose data sources can be assigned a coordinate system. ApplyModifications,
        /// IsModified and GetPropertyDefinitions do no coordinate-system work for any other format.
        /// Dws is in this set, but GetPropertyDefinitions returns before building flyouts for it.
        /// </summary>
        private static readonly HashSet<string> DataSourceWithCSys = new HashSet<string>()
        {
            DataSourceFormatConstants.Cee,
            DataSourceFormatConstants.Fcs,
            DataSourceFormatConstants.Fc,
            DataSourceFormatConstants.Fws,
            DataSourceFormatConstants.Dc,
            DataSourceFormatConstants.Dws
        };

        /// <summary>
        /// Resolved on first read of CoordinateSystemPerspective, not at construction, so a missing
        /// active session throws ActiveSessionRequiredException only at that first read.
        /// </summary>
        private readonly Lazy<GlobalPerspective> coordinateSystemPerspective;

        private CscsModelFlyoutViewModel cscsModelFlyoutViewModel;

        private DataSourceViewModel dataSourceViewModel;

        private EllipsoidFlyoutViewModel ellipsoidFlyoutViewModel;

        private GeoidModelFlyoutViewModel geoidModelFlyoutViewModel;

        /// <summary>
        /// Cache of the global catalog's transformation sets, used by CanCopyToGlobal. Attaching
        /// creates it, detaching sets it to null, and a global catalog change replaces it with a
        /// fresh Lazy. While it is null, the send command is disabled.
        /// </summary>
        private Lazy<EntitySet<ITransformationSet>> globalTransformationSets;

        private ProjectionFlyoutViewModel projectionFlyoutViewModel;

        /// <summary>
        /// The set view model that currently has OnPropertyChanged attached. It lets the handler be
        /// moved off the old set when CurrentTransformationSet changes.
        /// </summary>
        private TransformationSetViewModel subscribedTransformationSet;

        private TransformationFlyoutViewModel transformationFlyoutViewModel;

        public DataSourcePresenter(PropertyGridViewModel propertyViewModel)
            : base(propertyViewModel)
        {
            // Registers this presenter with the event aggregator so that the IHandle
            // implementation below receives GlobalCatalogChangedEventArgs.
            IEventAggregator eventAggregator = ServiceProvider.Current.GetExport<IEventAggregator>().Value;
            eventAggregator.Subscribe(this);

            coordinateSystemPerspective = new Lazy<GlobalPerspective>(() => (SessionManager.Instance.ActiveSession
                ?? throw new ActiveSessionRequiredException())["global"]);
        }

        private GlobalPerspective CoordinateSystemPerspective
        {
            get { return coordinateSystemPerspective.Value; }
        }

        /// <summary>
        /// Writes the edited ellipsoid, projection, geoid model and CSCS model back onto the
        /// current transformation set, then collects the operations to run. The list order is:
        /// modify set, set or clear the data source's coordinate system, import geoid model, import
        /// CSCS model. It returns null when there is no view model or the format cannot carry a
        /// coordinate system; otherwise it returns a list.
        /// </summary>
        public override ICollection<Operation> ApplyModifications()
        {
            if (this.dataSourceViewModel == null)
            {
                this.dataSourceViewModel = (DataSourceViewModel)this.ViewModel;
            }

            //If DataFormat is not DataSourceFormatConstants.Cee/Fcs/Fc/Fws/Dc/Dws : it means the datasource is never assigned with Coordinatesystem. 
            //So modification is null.
            if (this.dataSourceViewModel == null || !DataSourceWithCSys.Contains(this.dataSourceViewModel.DataFormat))
            {
                return null;
            }

            var operations = new List<Operation>();

            // The hard casts here and below require the current set and its current components to
            // be the concrete view model types.
            var transformationSet = (TransformationSetViewModel)this.dataSourceViewModel.CurrentTransformationSet.Value;

            var originalEllipsoid = (EllipsoidViewModel)transformationSet.Ellipsoid;
            var currentEllipsoid = (EllipsoidViewModel)transformationSet.CurrentEllipsoid;

            // The Empty placeholder means "none". If there was an ellipsoid and the placeholder is
            // now chosen, the ellipsoid is cleared. If a different ellipsoid is chosen, it
            // replaces the old one. If there was none and a real one is chosen, it is assigned. In
            // every other case the property is left untouched, so an unchanged choice does not
            // mark the set dirty.
            if (originalEllipsoid != null)
            {
                if (Equals(currentEllipsoid, transformationSet.EmptyEllipsoid))
                {
                    transformationSet.Ellipsoid = null;
                }
                else if (!Equals(currentEllipsoid, originalEllipsoid))
                {
                    transformationSet.Ellipsoid = currentEllipsoid;
                }
            }
            else if (!Equals(currentEllipsoid, transformationSet.EmptyEllipsoid))
            {
                transformationSet.Ellipsoid = currentEllipsoid;
            }

            // Same four cases as for the ellipsoid, applied to the projection.
            var originalProjection = (ProjectionViewModel)transformationSet.Projection;
            var currentProjection = (ProjectionViewModel)transformationSet.CurrentProjection;
            if (originalProjection != null)
            {
                if (Equals(currentProjection, transformationSet.EmptyProjection))
                {
                    transformationSet.Projection = null;
                }
                else if (!Equals(currentProjection, originalProjection))
                {
                    transformationSet.Projection = currentProjection;
                }
            }
            else if (!Equals(currentProjection, transformationSet.EmptyProjection))
            {
                transformationSet.Projection = currentProjection;
            }

            // Set when the chosen geoid model is not found in the document's query cache, so an
            // import operation must be added at the end.
            bool originalGeoidModelExists = false;
            var originalGeoidModel = (GeoidModelViewModel)transformationSet.GeoidModel;
            var currentGeoidModel = (GeoidModelViewModel)transformationSet.CurrentGeoidModel;
            // Skipped only when there was no geoid model and the placeholder is still chosen,
            // because then there is nothing to change.
            if (originalGeoidModel != null || !Equals(currentGeoidModel, transformationSet.EmptyGeoidModel))
            {
                if (Equals(currentGeoidModel, transformationSet.EmptyGeoidModel))
                {
                    transformationSet.GeoidModel = null;
                }
                else if (!Equals(originalGeoidModel, currentGeoidModel))
                {
                    // A model with a full file name is looked up among the query cache's geoid
                    // models. If it is found, the set gets the cached entity (passed through
                    // TryBoxAdditional) and no import is added. If it is not found, the view model
                    // itself is assigned and flagged for import. Models without a full file name
                    // are assigned directly and never imported.
                    if (currentGeoidModel.HasFullFileName())
                    {
                        if (this.DocumentContext.QueryCache != null &&
                            GeoidModelManager.Instance.TryGetGeoidModel(
                                this.DocumentContext.QueryCache.GeoidModels, currentGeoidModel, out var foundGeoidModel))
                        {
                            transformationSet.GeoidModel = transformationSet.TryBoxAdditional<IGeoidModel>((object)foundGeoidModel);
                        }
                        else
                        {
                            transformationSet.GeoidModel = currentGeoidModel;
                            originalGeoidModelExists = true;
                        }
                    }
                    else
                    {
                        transformationSet.GeoidModel = currentGeoidModel;
                    }
                }
            }

            // Flag for an import of the chosen CSCS model, following the same rule as the geoid
            // flag above.
            bool originalCscsModelExists = false;
            var originalCscsModel = (CscsModelViewModel)transformationSet.CscsModel;
            var currentCscsModel = (CscsModelViewModel)transformationSet.CurrentCscsModel;
            // Same flow as the geoid model: clear on placeholder, use the cached entity if found
            // by file, otherwise assign and flag for import.
            if (originalCscsModel != null || !Equals(currentCscsModel, transformationSet.EmptyCscsModel))
            {
                if (Equals(currentCscsModel, transformationSet.EmptyCscsModel))
                {
                    transformationSet.CscsModel = null;
                }
                else if (!Equals(originalCscsModel, currentCscsModel))
                {
                    if (currentCscsModel.HasFullFileName())
                    {
                        if (this.DocumentContext.QueryCache != null && CscsModelManager.Instance.TryGetCscsModel(
                                this.DocumentContext.QueryCache.CscsModels, currentCscsModel, out var foundCscsModel))
                        {
                            transformationSet.CscsModel = transformationSet.TryBoxAdditional<ICscsModel>((object)foundCscsModel);
                        }
                        else
                        {
                            transformationSet.CscsModel = currentCscsModel;
                            originalCscsModelExists = true;
                        }
                    }
                    else
                    {
                        transformationSet.CscsModel = currentCscsModel;
                    }
                }
            }

            // IsDirty reflects the assignments above, so a modify operation is added only when at
            // least one component actually changed. Both the data source and the set view models
            // are committed first.
            if (transformationSet.IsDirty)
            {
                this.dataSourceViewModel.Commit();
                transformationSet.Commit();

                operations.Add(Operation.Factory.NewModifyOperation(transformationSet));
            }

            // For a real set, ownership is committed and the assignment operation added only when
            // AddOwner returns true. Choosing the Empty placeholder always removes the owner and
            // adds an operation that sets the data source's coordinate system to null.
            if (!Equals(transformationSet, dataSourceViewModel.EmptyTransformationSet.Value))
            {
                if (transformationSet.AddOwner(this.dataSourceViewModel))
                {
                    transformationSet.Commit();

                    operations.Add(new SetDataSourceCoordinateSystemOperation(
                        (IDataSource)this.dataSourceViewModel.BoxedObject,
                        (ITransformationSet)transformationSet.BoxedObject));
                }
            }
            else
            {
                transformationSet.RemoveOwner(this.dataSourceViewModel);
                transformationSet.Commit();

                operations.Add(new SetDataSourceCoordinateSystemOperation(
                    (IDataSource)this.dataSourceViewModel.BoxedObject,
                    null));
            }

            // The import is added only when the model was flagged above and its file name is
            // non-empty and exists on disk. The view model is committed first so that its boxed
            // object carries the edits.
            if (originalGeoidModelExists && !string.IsNullOrEmpty(currentGeoidModel.FileName)
                                         && File.Exists(currentGeoidModel.FileName))
            {
                currentGeoidModel.Commit();

                operations.Add(
                    new ImportGeoidModelOperation((IGeoidModel)currentGeoidModel.BoxedObject));
            }

            // CSCS import, under the same conditions as the geoid import above.
            if (originalCscsModelExists && !string.IsNullOrEmpty(currentCscsModel.FileName)
                                        && File.Exists(currentCscsModel.FileName))
            {
                currentCscsModel.Commit();

                operations.Add(
                    new ImportCscsModelOperation((ICscsModel)currentCscsModel.BoxedObject));
            }

            return operations;
        }

        /// <summary>
        /// Binds the send-to-global-catalog command to this presenter's execute and can-execute
        /// handlers.
        /// </summary>
        public override IEnumerable<CommandBinding> GetCommandBindings()
        {
            yield return new CommandBinding(Alrinor.Sprout.Windows.Controls.Commands.SendCoordinateSystemToGlobalCatalog,
                SendCoordinateSystemToGlobalCatalog,
                CanSendCoordinateSystemToGlobalCatalog);
        }

        /// <summary>
        /// Always refreshes dataSourceViewModel from ViewModel. Dws gets list 3 alone, with no
        /// flyouts and no validation rules. Other formats get list 1, and if the format carries a
        /// coordinate system and a current TransformationSetViewModel exists, the coordinate-system
        /// rows, flyouts and validation rules are added as well.
        /// </summary>
        public override List<PropertyDefinition> GetPropertyDefinitions()
        {
            this.dataSourceViewModel = (DataSourceViewModel)this.ViewModel;

            if (this.dataSourceViewModel.DataFormat == DataSourceFormatConstants.Dws)
            {
                return GetPropertyDefinitions(PropertyDefinitionKeys.DataSourcePropertyDefinitionList3);
            }

            var properties = new List<PropertyDefinition>();

            properties.AddRange(GetPropertyDefinitions(PropertyDefinitionKeys.DataSourcePropertyDefinitionList1));

            //Render Target System for Dc format
            if (this.dataSourceViewModel.DataFormat == DataSourceFormatConstants.Dc)
            {
                // Replaces the sixth row of list 1 for Dc, so this depends on the order of that
                // list.
                properties[5] = GetPropertyDefinition(PropertyDefinitionKeys.TargetSystem);
            }

            // Validation results from earlier sets are cleared before rules are added again for
            // the current set.
            this.ClearValidationsOnTransformationSets();

            if (this.dataSourceViewModel.CurrentTransformationSet != null
                && DataSourceWithCSys.Contains(this.dataSourceViewModel.DataFormat))
            {
                var currentTransformationSet = this.dataSourceViewModel.CurrentTransformationSet.Value as TransformationSetViewModel;

                if (currentTransformationSet != null)
                {
                    //Add the property definition for following directly calculated from CurrentCoordinateSystem

                    properties.AddRange(
                        GetPropertyDefinitions(PropertyDefinitionKeys.DataSourcePropertyForCoordinateSystem));

                    //Transformation

                    var transformationFlyout = new EnhancedFlyout {
                        Title = Resources.FlyoutTitle_Transformation
                    };

                    // Each flyout view model is kept in a field so that OnPropertyChanged can
                    // update it when selections change.
                    this.transformationFlyoutViewModel =
                        new TransformationFlyoutViewModel(this.dataSourceViewModel.CurrentTransformationSet.Value, this.DocumentContext);

                    this.RegisterPropertyFlyout(
                        PropertyDefinitionKeys.EditTransformation,
                        transformationFlyout,
                        this.transformationFlyoutViewModel,
                        properties[8]);

                    //Ellipsoid

                    var ellipsoidFlyout = new EnhancedFlyout {
                        Title = Resources.FlyoutTitle_Ellipsoid
                    };

                    this.ellipsoidFlyoutViewModel =
                        new EllipsoidFlyoutViewModel(this.dataSourceViewModel.CurrentTransformationSet.Value.Ellipsoid, this.DocumentContext);

                    this.RegisterPropertyFlyout(
                        PropertyDefinitionKeys.EditEllipsoid,
                        ellipsoidFlyout,
                        this.ellipsoidFlyoutViewModel,
                        properties[11]);

                    //Projection

                    var projectionFlyout = new EnhancedFlyout {
                        Title = Resources.FlyoutTitle_Projection
                    };

                    // When the projected transformation's parameter is ITwostep, the projection
                    // flyout shows that parameter's original projection name and projection.
                    // Otherwise it shows the set's own Projection.
                    if (this.dataSourceViewModel.CurrentTransformationSet.Value.ProjectedTransformation
                            ?.TransformationParam is ITwostep projectedTransformationParam)
                    {
                        this.projectionFlyoutViewModel =
                            new ProjectionFlyoutViewModel(projectedTransformationParam.OriginalProjectionName,
                                projectedTransformationParam.Projection, this.DocumentContext);
                    }
                    else
                    {
                        this.projectionFlyoutViewModel
                            = new ProjectionFlyoutViewModel(this.dataSourceViewModel.CurrentTransformationSet.Value.Projection, this.DocumentContext);
                    }

                    this.RegisterPropertyFlyout(
                        PropertyDefinitionKeys.EditProjection,
                        projectionFlyout,
                        this.projectionFlyoutViewModel,
                        properties[12]);

                    //GeoidModel
                    var geoidModelFlyout = new EnhancedFlyout {
                        Title = Resources.FlyoutTitle_GeoidModel
                    };

                    this.geoidModelFlyoutViewModel =
                        new GeoidModelFlyoutViewModel(this.dataSourceViewModel.CurrentTransformationSet.Value, this.DocumentContext);

                    this.RegisterPropertyFlyout(
                        PropertyDefinitionKeys.EditGeoidModel,
                        geoidModelFlyout,
                        this.geoidModelFlyoutViewModel,
                        properties[14]);

                    //CscsModel
                    var cscsModelFlyout = new EnhancedFlyout {
                        Title = Resources.FlyoutTitle_CscsModel
                    };

                    this.cscsModelFlyoutViewModel =
                        new CscsModelFlyoutViewModel(this.dataSourceViewModel.CurrentTransformationSet.Value, this.DocumentContext);

                    this.RegisterPropertyFlyout(
                        PropertyDefinitionKeys.EditCscsModel,
                        cscsModelFlyout,
                        this.cscsModelFlyoutViewModel,
                        properties[15]);

                    // Rules are added only for a real set. The Empty placeholder gets none.
                    if (!Equals(currentTransformationSet, dataSourceViewModel.EmptyTransformationSet.Value))
                    {
                        this.TryAddTransformationSetValidationRules(currentTransformationSet);
                    }
                }
            }

            return properties;
        }

        /// <summary>
        /// Returns true at the first difference found, and false when there is no view model, the
        /// format cannot carry a coordinate system, or there is no boxed TransformationSet. The
        /// checks run in this order: which set is assigned in the query cache, the set's IsDirty,
        /// then the ellipsoid, projection, geoid model and CSCS model.
        /// </summary>
        public override bool IsModified()
        {
            if (this.dataSourceViewModel == null)
            {
                return false;
            }

            if (!DataSourceWithCSys.Contains(this.dataSourceViewModel.DataFormat))
            {
                return false;
            }

            if (!(this.dataSourceViewModel.CurrentTransformationSet.Value is TransformationSetViewModel tsvm))
            {
                return false;
            }

            TransformationSet transformationSet = tsvm.BoxedObject as TransformationSet;
            if (transformationSet == null)
            {
                return false;
            }

            // Takes the first set the query cache maps to this data source. If no set is assigned,
            // or a different one is, the data source counts as modified.
            var assignedTransformationSet = this.DocumentContext.QueryCache.EntityToTransfomationSets[this.dataSourceViewModel]
                .Cast<ITransformationSet>().FirstOrDefault();
            if (!Equals(assignedTransformationSet, transformationSet))
            {
                return true;
            }

            if (tsvm.IsDirty)
            {
                return true;
            }

            var ellipsoid = transformationSet.Ellipsoid;
            var currentEllipsoidViewModel = tsvm.CurrentEllipsoid as EllipsoidViewModel;
            // For each component, a stored value together with a null or placeholder selection
            // means modified. Otherwise, when either side holds something, the boxed objects are
            // compared. For example, if there is no stored ellipsoid and the placeholder is
            // chosen, both tests are skipped. If ellipsoid E is stored and the selection boxes E,
            // Equals holds and the checks continue.
            if (ellipsoid != null)
            {
                if (currentEllipsoidViewModel == null || Equals(currentEllipsoidViewModel, tsvm.EmptyEllipsoid))
                {
                    return true;
                }
            }

            if (ellipsoid != null || !Equals(currentEllipsoidViewModel, tsvm.EmptyEllipsoid))
            {
                var currentEllipsoid = currentEllipsoidViewModel?.BoxedObject as Ellipsoid;
                if (!Equals(ellipsoid, currentEllipsoid))
                {
                    return true;
                }
            }

            // Same two-step test for the projection.
            var projection = transformationSet.Projection;
            var currentProjectionViewModel = tsvm.CurrentProjection as ProjectionViewModel;
            if (projection != null)
            {
                if (currentProjectionViewModel == null || Equals(currentProjectionViewModel, tsvm.EmptyProjection))
                {
                    return true;
                }
            }

            if (projection != null || !Equals(currentProjectionViewModel, tsvm.EmptyProjection))
            {
                var currentProjection = currentProjectionViewModel?.BoxedObject as Projection;
                if (!Equals(projection, currentProjection))
                {
                    return true;
                }
            }

            // Same two-step test for the geoid model.
            var geoidModel = transformationSet.GeoidModel;
            var currentGeoidModelViewModel = tsvm.CurrentGeoidModel as GeoidModelViewModel;
            if (geoidModel != null)
            {
                if (currentGeoidModelViewModel == null || Equals(currentGeoidModelViewModel, tsvm.EmptyGeoidModel))
                {
                    return true;
                }
            }

            if (geoidModel != null || !Equals(currentGeoidModelViewModel, tsvm.EmptyGeoidModel))
            {
                var currentGeoidModel = currentGeoidModelViewModel?.BoxedObject as GeoidModel;
                if (!Equals(geoidModel, currentGeoidModel))
                {
                    return true;
                }
            }

            // Same two-step test for the CSCS model.
            var cscsModel = transformationSet.CscsModel;
            var currentCscsModelViewModel = tsvm.CurrentCscsModel as CscsModelViewModel;
            if (cscsModel != null)
            {
                if (currentCscsModelViewModel == null || Equals(currentCscsModelViewModel, tsvm.EmptyCscsModel))
                {
                    return true;
                }
            }

            if (cscsModel != null || !Equals(currentCscsModelViewModel, tsvm.EmptyCscsModel))
            {
                var currentCscsModel = currentCscsModelViewModel?.BoxedObject as CscsModel;
                if (!Equals(cscsModel, currentCscsModel))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Reacts only to TransformationSet changes in the "global" catalog. It installs a fresh
        /// Lazy so the next CanCopyToGlobal reloads the list, and it does so even when the field
        /// was null.
        /// </summary>
        void IHandle<GlobalCatalogChangedEventArgs>.Handle(GlobalCatalogChangedEventArgs message)
        {
            if (message.GlobalCatalogId == "global")
            {
                if (message.AnyChangesOfType<TransformationSet>())
                {
                    globalTransformationSets =
                        new Lazy<EntitySet<ITransformationSet>>(this.LoadGlobalCoordinateSystems);
                }
            }
        }

        /// <summary>
        /// Listens to both the data source and its current set, but only when that set is a
        /// TransformationSetViewModel. It records the set so the handler can be moved later, and
        /// creates the global-set cache if none exists.
        /// </summary>
        protected override void OnPresenterAttached()
        {
            base.OnPresenterAttached();

            if (this.dataSourceViewModel == null)
            {
                this.dataSourceViewModel = (DataSourceViewModel)this.ViewModel;
            }

            var transformationSetViewModel = this.dataSourceViewModel.CurrentTransformationSet?.Value as TransformationSetViewModel;
            if (transformationSetViewModel != null)
            {
                this.dataSourceViewModel.PropertyChanged += this.OnPropertyChanged;
                transformationSetViewModel.PropertyChanged += this.OnPropertyChanged;
                this.subscribedTransformationSet = transformationSetViewModel;
            }

            if (globalTransformationSets == null)
            {
                globalTransformationSets =
                    new Lazy<EntitySet<ITransformationSet>>(this.LoadGlobalCoordinateSystems);
            }
        }

        /// <summary>
        /// Removes the handlers from the data source and from the set that is current at this
        /// moment. It then drops the global-set cache so the next attach loads a fresh one.
        /// </summary>
        protected override void OnPresenterDetached()
        {
            base.OnPresenterDetached();

            var transformationSetViewModel = this.dataSourceViewModel?.CurrentTransformationSet?.Value as TransformationSetViewModel;
            if (transformationSetViewModel != null)
            {
                this.dataSourceViewModel.PropertyChanged -= this.OnPropertyChanged;
                transformationSetViewModel.PropertyChanged -= this.OnPropertyChanged;
            }

            globalTransformationSets = null;
        }

        /// <summary>
        /// Returns false for null, for the Empty placeholder, and when the cache is missing or its
        /// value is null. Otherwise it returns true only when no global set matches under
        /// TransformationSetComparer. Reading Value the first time runs
        /// LoadGlobalCoordinateSystems.
        /// </summary>
        private bool CanCopyToGlobal(ITransformationSet transformationSet)
        {
            if (transformationSet == null)
            {
                return false;
            }

            if (((IEquatable<ITransformationSet>)this.dataSourceViewModel.EmptyTransformationSet.Value).Equals(transformationSet))
            {
                return false;
            }

            if (this.globalTransformationSets == null)
            {
                return false;
            }

            var globalTransformationSetsValue = this.globalTransformationSets.Value;
            if (globalTransformationSetsValue == null)
            {
                return false;
            }

            return !globalTransformationSetsValue.Contains(transformationSet, TransformationSetComparer.Instance);
        }

        /// <summary>
        /// Setting ContinueRouting to false stops the routed can-execute query here, so this
        /// presenter alone decides whether the command is enabled.
        /// </summary>
        private void CanSendCoordinateSystemToGlobalCatalog(object sender, CanExecuteRoutedEventArgs canExecuteRoutedEventArgs)
        {
            canExecuteRoutedEventArgs.ContinueRouting = false;
            canExecuteRoutedEventArgs.CanExecute = this.dataSourceViewModel != null &&
                                                   this.CanCopyToGlobal(this.dataSourceViewModel.CurrentTransformationSet?.Value);
        }

        /// <summary>
        /// Clears validation results on every TransformationSetViewModel the data source offers,
        /// and on each of their transformations, ellipsoids, projections, geoid models and CSCS
        /// models, not just on the current set.
        /// </summary>
        private void ClearValidationsOnTransformationSets()
        {
            var validationContext = this.dataSourceViewModel.BoxingContext.ValidationContext;

            foreach (var transformationSetViewModel in this.dataSourceViewModel.TransformationSets
                            .Select(c => c.Value).OfType<TransformationSetViewModel>())
            {
                validationContext.ClearValidationsOnTarget(transformationSetViewModel);

                foreach (var transformationViewModel in transformationSetViewModel.Transformations
                                .OfType<TransformationViewModel>())
                {
                    validationContext.ClearValidationsOnTarget(transformationViewModel);
                }

                foreach (var ellipsoidViewModel in transformationSetViewModel.Ellipsoids.OfType<EllipsoidViewModel>())
                {
                    validationContext.ClearValidationsOnTarget(ellipsoidViewModel);
                }

                foreach (var projectionViewModel in transformationSetViewModel.Projections.OfType<ProjectionViewModel>())
                {
                    validationContext.ClearValidationsOnTarget(projectionViewModel);
                }

                foreach (var geoidModelViewModel in transformationSetViewModel.GeoidModels.OfType<GeoidModelViewModel>())
                {
                    validationContext.ClearValidationsOnTarget(geoidModelViewModel);
                }

                foreach (var cscsModelViewModel in transformationSetViewModel.CscsModels.OfType<CscsModelViewModel>())
                {
                    validationContext.ClearValidationsOnTarget(cscsModelViewModel);
                }
            }
        }

        /// <summary>
        /// Reads the transformation sets from the global perspective's query cache. This is the
        /// first point that needs an active session.
        /// </summary>
        private EntitySet<ITransformationSet> LoadGlobalCoordinateSystems()
        {
            return
                Alrinor.Sprout.Model.MetadataProviderExtensions.ToEntitySet(CoordinateSystemPerspective.QueryCache.TransformationSets.OfType<ITransformationSet>());
        }

        /// <summary>
        /// Receives change events from both the data source and the subscribed set. It routes on
        /// the property name to refresh the matching flyout. For any event, including ones with
        /// other names, it then clears validation and adds rules again for a non-empty current set.
        /// </summary>
        private void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            var transformationSetViewModel = this.dataSourceViewModel?.CurrentTransformationSet?.Value as TransformationSetViewModel;
            if (transformationSetViewModel == null)
            {
                return;
            }

            // A new current set refreshes all five flyouts and moves the handler from the
            // previously subscribed set to the new one.
            if (string.Equals(e.PropertyName, PropertyDefinitionKeys.CurrentTransformationSet))
            {
                this.transformationFlyoutViewModel?.Update(transformationSetViewModel);
                this.ellipsoidFlyoutViewModel?.Update(transformationSetViewModel.Ellipsoid);

                if (this.dataSourceViewModel.CurrentTransformationSet.Value.ProjectedTransformation
                        ?.TransformationParam is ITwostep projectedTransformationParam)
                {
                    this.projectionFlyoutViewModel?.Update(
                        projectedTransformationParam.OriginalProjectionName, projectedTransformationParam.Projection);
                }
                else
                {
                    this.projectionFlyoutViewModel?.Update(transformationSetViewModel.Projection);
                }

                this.geoidModelFlyoutViewModel?.Update((ITransformationSet)transformationSetViewModel);
                this.cscsModelFlyoutViewModel?.Update((ITransformationSet)transformationSetViewModel);

                // Subscribes to the newly current set so that its component changes reach this
                // handler. The handler on the previous set is removed first.
                if (this.subscribedTransformationSet != null)
                {
                    this.subscribedTransformationSet.PropertyChanged -= this.OnPropertyChanged;
                }

                transformationSetViewModel.PropertyChanged += this.OnPropertyChanged;
                this.subscribedTransformationSet = transformationSetViewModel;
            }
            else if (string.Equals(e.PropertyName, PropertyDefinitionKeys.CurrentCscsModel))
            {
                // A new component selection is passed only to the flyout that shows it.
                this.cscsModelFlyoutViewModel?.Update((ICscsModel)transformationSetViewModel.CurrentCscsModel);
            }
            else if (string.Equals(e.PropertyName, PropertyDefinitionKeys.CurrentGeoidModel))
            {
                this.geoidModelFlyoutViewModel?.Update((IGeoidModel)transformationSetViewModel.CurrentGeoidModel);
            }
            else if (string.Equals(e.PropertyName, PropertyDefinitionKeys.CurrentEllipsoid))
            {
                this.ellipsoidFlyoutViewModel?.Update(transformationSetViewModel.CurrentEllipsoid);
            }
            else if (string.Equals(e.PropertyName, PropertyDefinitionKeys.CurrentProjection))
            {
                this.projectionFlyoutViewModel?.Update(transformationSetViewModel.CurrentProjection);
            }
            else if (string.Equals(e.PropertyName, PropertyDefinitionKeys.CurrentTransformation))
            {
                // After the transformation changes, the projection flyout is refreshed only when
                // the new projected parameter is ITwostep. Otherwise it keeps its current
                // contents.
                this.transformationFlyoutViewModel?.Update(this.dataSourceViewModel.CurrentTransformationSet.Value);

                if (this.dataSourceViewModel.CurrentTransformationSet.Value.ProjectedTransformation
                        ?.TransformationParam is ITwostep twostepParam)
                {
                    this.projectionFlyoutViewModel?.Update(
                        twostepParam.OriginalProjectionName, twostepParam.Projection);
                }
            }

            this.ClearValidationsOnTransformationSets();

            if (!Equals(transformationSetViewModel, this.dataSourceViewModel.EmptyTransformationSet.Value))
            {
                this.TryAddTransformationSetValidationRules(transformationSetViewModel);
            }
        }

        /// <summary>
        /// Checks CanCopyToGlobal again, because the command can run without a fresh can-execute
        /// query. While the busy ticket is held, it clones the boxed set, removes its owners and
        /// the Master flag, and runs a CopyCoordinateSystemOperation through the global catalog's
        /// history.
        /// </summary>
        private void SendCoordinateSystemToGlobalCatalog(object sender,
            ExecutedRoutedEventArgs executedRoutedEventArgs)
        {
            if (this.dataSourceViewModel == null)
            {
                return;
            }

            if (!CanCopyToGlobal(this.dataSourceViewModel.CurrentTransformationSet.Value))
            {
                return;
            }

            using (BusyManager.Instance.GetTicket(GetType(), Resources.PleaseWait,
                Resources.Tooltip_ExportToGlobal))
            {
                if (this.dataSourceViewModel.CurrentTransformationSet.Value is TransformationSetViewModel
                        currentTransformationSet)
                {
                    var newTransformationSet = (currentTransformationSet.BoxedObject as TransformationSet).Clone();
                    newTransformationSet.Owners.Clear();
                    if (newTransformationSet.IsMaster())
                    {
                        // Clears only the Master bit. For example, flags Master|X become X.
                        newTransformationSet.TransformationSetFlags &= ~TransformationSetFlags.Master;
                    }

                    this.CoordinateSystemPerspective.Catalog.History.Do(
                        new CopyCoordinateSystemOperation(this.ActiveProject.Catalog, newTransformationSet));
                }
            }
        }


        /// <summary>
        /// Registers the rule for the set, then clears validation results on the
        /// TransformationSetValidationTarget key and disables validation on the shared context, in
        /// that order.
        /// </summary>
        private void TryAddTransformationSetValidationRules(TransformationSetViewModel transformationSetViewModel)
        {
            var validationContext = this.dataSourceViewModel.BoxingContext.ValidationContext;

            validationContext.TryAddValidationRule(transformationSetViewModel);
            validationContext.ClearValidationsOnTarget(transformationSetViewModel, PropertyDefinitionKeys.TransformationSetValidationTarget);
            validationContext.DisableValidation();
        }
    }
}
