using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Input;

using Caliburn.Micro;

using Alrinor.Sprout.ComponentModel.Validation;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Coding;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Windows;
using Alrinor.Sprout.Dom.Windows.Coding;
using Alrinor.Sprout.Dom.Windows.Features;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Interactivity;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Windows;
using Alrinor.Sprout.Operations;
using Alrinor.Sprout.Operations.Contracts;
using Alrinor.Sprout.Windows.Components.Flyouts.ViewModels;
using Alrinor.Sprout.Windows.Components.PropertyViewer.Properties;
using Alrinor.Sprout.Windows.Components.ViewModels;
using Alrinor.Sprout.Windows.Controls;
using Telerik.Windows.Controls.Data.PropertyGrid;

using NLog;
using Alrinor.Sprout.Geometry.Contracts;
using LogManager = NLog.LogManager;

namespace Alrinor.Sprout.Windows.Components.PropertyViewer
{
    internal sealed partial class FeaturePresenter : EntityPresenter<IFeature>, IHandle<ModelChangedEventArgs>
    {
        #region Fields

        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        private readonly IEventAggregator eventAggregator;

        private PropertyDefinition ellipsoidalHeightProperty;
        private IFeatureViewModel featureViewModel;
        private PropertyDefinition geoidSeparationProperty;
        private bool hasShading = default;
        private bool hasStrokeLineStyle = default;
        private bool hasStrokeThickness = default;

        private List<PropertyDefinition> imageProperties;

        private bool isSupportedFeature = default;
        private LayerViewModelProvider.LayerPropertyViewModel lastLayer;
        private IOperation lastOperation;
        private IEntity lastOperationEntity;
        private IDictionary<string, object> looseCodes;
        private PropertyDefinition pointEastingProperty;
        private PropertyDefinition pointNorthingProperty;
        private LayerViewModelProvider.LayerPropertyViewModel surveyLayer;

        private PropertyDefinition surfaceShadingColorPropertyDefinition;

        #endregion Fields

        #region Properties

        public override bool CanConvert
        {
            get
            { return true; }
        }

        #endregion Properties

        #region Methods

        /// <summary>
        /// Layer, code and style changes are applied directly to the model, so no operations are
        /// returned.
        /// </summary>
        public override ICollection<Operation> ApplyModifications()
        {
            ApplyLayerChanges();
            ApplyCodeChanges();
            ApplyStyleChanges();

            return null;
        }

        public override bool CanOpenPropertyFlyout(string parameter)
        {
            CodeInfoViewModel selectedCode = null;

            // Any flyout other than the contained-code one may always open.
#if OTHER_DOMAIN_VERSION
            if (!string.Equals(parameter, FeatureContainedCodeFlyout.ParameterName))
            {
                return true;
            }
#endif

            selectedCode = (featureViewModel as ICodeContainer)?.SelectedCode as CodeInfoViewModel;

            // The contained-code flyout needs a real selected code, and either the code or the
            // instance must carry at least one attribute.
            if (selectedCode == null || selectedCode == CodeInfoViewModel.NoCode)
            {
                return false;
            }

            List<ICodeAttribute> codeAttributes = selectedCode.CodeInfo?.Code.Attributes;

            bool hasCodeAttributes = codeAttributes != null && selectedCode.CodeInfo.Code.Attributes.Count > 0;

            bool hasInstanceAttributes = (featureViewModel as ICodeInstance)?.Attributes != null &&
                                         ((featureViewModel as ICodeInstance)?.Attributes).Count > 0;

            // A non-short-circuit OR; both sides are already plain bools, so the result is the
            // same as with ||.
            return hasCodeAttributes | hasInstanceAttributes;
        }

        public override Operation CreateOperation()
        {
            List<Operation> operations = new List<Operation>();
            Operation childOperation;
            Operation compositeOperation;

            ISproutDomainViewModel viewModel = (ISproutDomainViewModel)ViewModel;
            // Pending edits are committed first so the operation is built from the final
            // view-model values.
            viewModel.Commit();

            // Create and convert modes remember the create operation and the entity id so
            // OnOperationExecuted can announce the new feature once it runs.
            if(this.IsCreateObjectMode || this.IsConvertObjectMode)
            {
                lastOperation = childOperation = Operation.Factory.NewCreateOperation((IEntity)viewModel.BoxedObject);
                lastOperationEntity = (IEntity)viewModel.BoxedObject;
                operations.Add(childOperation);
            }
            else
            {
                compositeOperation = Operation.Factory.NewModifyOperation(viewModel);

                // The modify operation can be null, presumably when nothing changed; then the list
                // stays empty and the factory receives no operations.
                if (compositeOperation != null)
                {
                    operations.Add(compositeOperation);
                }
            }

            return Operation.Factory.NewSingleOrCompositeOperation(operations);
        }

        public override IEnumerable<CommandBinding> GetCommandBindings()
        {
#if OTHER_DOMAIN_VERSION
            yield return new CommandBinding(FeatureContainedCodeFlyout.OpenPropertyFlyoutCommand,
                (o, e) => this.OpenPropertyFlyout(FeatureContainedCodeFlyout.ParameterName));
#else
                return default;
#endif
        }

        public override List<PropertyDefinition> GetPropertyDefinitions()
        {
            IFeature feature = ViewModel;
            ISurface surface = feature as ISurface;

            featureViewModel = (IFeatureViewModel)feature;
            var validationContext = ((IValidationAggregator)featureViewModel).ValidationContext;

            PrepareViewModel();

            var propertyDefinitions = new List<PropertyDefinition>();

            var isCreateObjectMode = feature.IsLibraryObject();
            var isCreatingLineOrArea = isCreateObjectMode && surface == null;
            bool isCodedFromLibrary = ((IFeature)featureViewModel).CodeInstances != null &&
                                      ((IFeature)featureViewModel).CodeInstances.Any();

            var type = $"Alrinor.Sprout.Windows.Components.PropertyViewer.FeatureProperties.{((IMetadataProvider)feature).Metadata.DomType.Name}";
            var definitions = GetPropertyDefinitions(type);

            // An unknown DOM type yields no properties file; the panel then gets an empty list and
            // the feature is flagged unsupported.
            if(definitions == null)
            {
                Logger.Error("Error reading properties file: ", type);
                isSupportedFeature = false;
                return propertyDefinitions;
            }

            if (((IFeature)featureViewModel).IsIndividualColored())
            {
                PropertyDefinition colorOnlyStrokePropDef = definitions.FirstOrDefault(x => x.Name == Resources.PropertyDefinitionName_StrokeColorOnly);
                if (colorOnlyStrokePropDef != null)
                {
                    definitions.Remove(colorOnlyStrokePropDef);
                }

                PropertyDefinition colorOnlySurfaceShadingPropDef = definitions.FirstOrDefault(x => x.Name == Resources.PropertyDefinitionName_SurfaceShadingColorOnly);
                PropertyDefinition surfaceShadingColorPropDef = definitions.FirstOrDefault(x => x.Name == Resources.PropertyDefinitionName_SurfaceShadingColor);

                // The plain shading color row is removed only when the color-only variant exists,
                // so individually colored features lose both shading color rows together.
                if (colorOnlySurfaceShadingPropDef != null)
                {
                    definitions.Remove(colorOnlySurfaceShadingPropDef);
                    definitions.Remove(surfaceShadingColorPropDef);
                }
            }

            this.isSupportedFeature = true;

            // A legacy infinity surface is switched to the converter meshing method before the
            // rows are built.
            if (surface != null && surface.IsLegacyInfinitySurface())
            {
                surface.MeshingMethod = MeshingMethod.ConverterInfinity;
            }

            // Outside library, create and convert modes the first definition from the properties
            // file is dropped, and the Name validation is cleared with it; this relies on that
            // file listing the Name row first.
            if (!isCreateObjectMode && !IsCreateObjectMode && !IsConvertObjectMode)
            {
                definitions.RemoveAt(0);
                validationContext.ClearValidationsOnTarget((IDataValidator)featureViewModel, "Name");

                if (surface != null)
                {
                    var mesh = surface.Shape as IMesh;
                    if (mesh != null && mesh.GetFaceKind() == FaceKind.Triangles)
                    {
                        var xEasting = definitions.FirstOrDefault(x => x.Name == Resources.PropertyDefinitionName_XEasting);
                        var yNorthing = definitions.FirstOrDefault(x => x.Name == Resources.PropertyDefinitionName_YNorthing);

                        // Only the presence of the easting row is checked; the northing row is
                        // removed on the same assumption that both rows come as a pair.
                        if (xEasting != null)
                        {
                            definitions.Remove(xEasting);
                            definitions.Remove(yNorthing);
                        }
                    }
                    else if (mesh != null && mesh.GetFaceKind() == FaceKind.Terrains)
                    {
                        var pointNumber = definitions.FirstOrDefault(x => x.Name == Resources.PropertyDefinitionName_PointNumber);
                        if (pointNumber != null)
                        {
                            definitions.Remove(pointNumber);
                        }
                    }
                }
            }

            propertyDefinitions.AddRange(definitions);

            var codePropertyDefinition = GetPropertyDefinition(Resources.PropertyDefinitionName_Codes);

            // The Codes row goes after the last RequiredPath or SummaryPath row; if there is none,
            // FindLastIndex returns -1 and the row is inserted at position 0.
#if OTHER_DOMAIN_VERSION
            var index = propertyDefinitions.FindLastIndex(x =>
                                                          x.PropertyViewModel?.Context as FeatureDefinition != null
                                                          && (((FeatureDefinition)x.PropertyViewModel.Context).FeatureType == FeatureType.RequiredPath
                                                              || ((FeatureDefinition)x.PropertyViewModel.Context).FeatureType == FeatureType.SummaryPath));
#endif


#if OTHER_DOMAIN_VERSION
            propertyDefinitions.Insert(index + 1, codePropertyDefinition);
#endif


            //While creating new OBJ or touching up an existing OBJ, its required to show attributes of codes as well
            if (isCreatingLineOrArea || isCodedFromLibrary)
            {
                // inserting code attirbutes definitions
                propertyDefinitions.AddRange(
                    GetPropertyDefinitions(isCreatingLineOrArea ? Resources.PropertyDefinitionName_CodeAttributes :
                                                                  Resources.PropertyDefinitionName_CodeInstances));

                //Assigning flyout out for editing code attributes
                var flyout = new EnhancedFlyout
                {
                    Title = isCreatingLineOrArea ? Resources.FlyoutTitle_EditCodeAttributes : Resources.FlyoutTitle_CodeAttributes
                };

                // The flyout is anchored to the last row added, which is the last code-attribute
                // or code-instance row just appended; anything appended between the two steps
                // would move the anchor.
#if OTHER_DOMAIN_VERSION
                RegisterPropertyFlyout(FeatureContainedCodeFlyout.ParameterName, flyout,
                                       isCreatingLineOrArea ? (PropertyChangedBase)new EditCodeAttributesFlyoutViewModel((ICodeContainer)featureViewModel) :
                                                              new CodeAttributesInfoFlyoutViewModel((ICodeContainer)featureViewModel), propertyDefinitions[propertyDefinitions.Count - 1]);
#endif
            }

            propertyDefinitions.AddRange(this.GetFeatureDetailProperties(feature));

            // Image rows are always added but start hidden; they are kept in a field so they can
            // be shown later.
            imageProperties = GetPropertyDefinitions(Resources.PropertyDefinitionName_ContainedImage);
            PropertyViewModel.SetPropertyVisibility(imageProperties, false);
            propertyDefinitions.AddRange(imageProperties);

            // For surfaces, validations are cleared on every rule root except surface and contour
            // view models, and on referenced features, so errors on those do not show on this
            // panel.
            if (surface != null)
            {
                foreach (var validationRuleContainer in validationContext.ValidationRules)
                {
                    var propertyViewModel = validationRuleContainer.ValidationRoot as IDataValidator;

                    if (propertyViewModel == null ||
                        validationRuleContainer.ValidationRoot is SurfaceViewModel ||
                        validationRuleContainer.ValidationRoot is ContourViewModel)
                    {
                        continue;
                    }

                    validationContext.ClearValidationsOnTarget(propertyViewModel);
                }

                if (surface.References != null)
                {
                    foreach (ISurfaceReference r in surface.References)
                    {
                        IValidationRuleProvider vp = r.Feature as IValidationRuleProvider;
                        if (vp != null)
                        {
                            validationContext.ClearValidationsOfRoot(vp);
                        }
                    }
                }
            }

            var figure = featureViewModel as FigureViewModel;

            if (figure != null && !isCreateObjectMode)
            {
                validationContext.ClearValidationsOnTarget(figure, "Name");
            }

            if (IsConvertObjectMode)
            {
                var areaViewModel = (featureViewModel as AreaViewModel);
                var lineViewModel = (featureViewModel as LineViewModel);

                if (areaViewModel != null)
                {
                    validationContext.ClearValidationsOnTarget(areaViewModel, "Acreage");
                }
                else if (lineViewModel != null)
                {
                    validationContext.ClearValidationsOnTarget(lineViewModel, "Acreage");
                }
            }

            // These flags are taken before the terrain rows below are removed; the removed rows
            // are not among the three checked.
            hasShading = propertyDefinitions.Any(x => x.Name == Resources.PropertyDefinitionName_SurfaceShadingVisible);
            hasStrokeThickness = propertyDefinitions.Any(x => x.Name == Resources.PropertyDefinitionName_StrokeThickness);
            hasStrokeLineStyle = propertyDefinitions.Any(x => x.Name == Resources.PropertyDefinitionName_StrokeLineStyle);

            // Remove everything from terrain that does not make sense
            if (surface != null && !surface.IsSupportedMeshingMethod())
            {
                string[] propertiesToRemoveForUnsupportedMeshingMethod = new string[]
                                                                       {
                                                                           Resources.PropertyDefinitionName_Points,
                                                                           Resources.PropertyDefinitionName_SurfaceScanPoints,
                                                                           Resources.PropertyDefinitionName_Breaklines,
                                                                           Resources.PropertyDefinitionName_ExclusionAreas,
                                                                           Resources.PropertyDefinitionName_OuterBoundaries,
                                                                           Resources.PropertyDefinitionName_MeshingMethod
                                                                       };
                foreach (string item in propertiesToRemoveForUnsupportedMeshingMethod)
                {
                    propertyDefinitions.RemoveWhere(x => x.Name == item);
                }
            }

            return propertyDefinitions;
        }

        public override void HandleAcceptedFlyout(string flyoutId, object viewModel)
        {
            // After the code-attribute flyout is accepted, validation is rerun and each validated
            // property is reported so the panel reflects the new attribute values.
#if OTHER_DOMAIN_VERSION
            if(flyoutId == FeatureContainedCodeFlyout.ParameterName)
            {
                featureViewModel.UpdateValidation();

                IDataValidator validator = featureViewModel;

                if(validator != null)
                {
                    foreach(var target in validator.ValidationContext.GetValidatedProperties(validator))
                    {
                        OnValidationError(validator, target);
                    }
                }
            }
#endif
        }

        /// <summary>
        /// A line needs at least 2 points and an area at least 3 before a shape can be created; any
        /// other feature type returns false.
        /// </summary>
        public bool IsShapeCreatable()
        {
            var featureViewModel = this.featureViewModel as FeatureEntityViewModel;

            if (featureViewModel != null)
            {
                if (this.featureViewModel is LineViewModel && featureViewModel.Points.Count > 1 ||
                   this.featureViewModel is AreaViewModel && featureViewModel.Points.Count > 2)
                    return true;
            }

            return false;
        }

        public override void OnOperationExecuted(IOperation operation)
        {
            bool isLastOperation;

            // A create may be wrapped by the caller into a composite, so membership is checked
            // rather than identity; a composite without the tracked create is ignored.
            if (operation is CompositeOperation composite)
            {
                isLastOperation = composite.Operations.Contains(lastOperation);
            }
            else
            {
                isLastOperation = lastOperation == operation;
            }

            if (!isLastOperation)
            {
                return;
            }

            // Copied to a local before the async publish because the field is cleared to null just
            // below, possibly before the queued action runs.
            IEntity localEntity = lastOperationEntity;  // Local access to avoid null on attempts to this.lastOperationEntity in asynchrony calls!

#if OTHER_DOMAIN_VERSION
            InvokeAsyncAction(() =>
            {
                eventAggregator.PublishEvent(
                    new EntityCreatedEventArgs
                    {
                        EntityRootId = localEntity,
                    });
            });
#endif

            // Cleared so a later operation that does not contain this create operation cannot
            // announce the same entity again.
            lastOperation = null;
            lastOperationEntity = null;
        }

        #endregion Methods
    }
}
