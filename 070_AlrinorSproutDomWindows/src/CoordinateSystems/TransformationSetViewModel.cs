using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

using Caliburn.Micro;

using Alrinor.Sprout.ComponentModel;
using Alrinor.Sprout.ComponentModel.Validation;
using Alrinor.Sprout.ComponentModel.ViewModels;
using Alrinor.Sprout.Dom.Extended.CoordinateSystems;
using Alrinor.Sprout.Dom.Windows.Properties;
using Alrinor.Sprout.Dom.CoordinateSystems;
using Alrinor.Sprout.Dom.CoordinateSystems.Projections;
using Alrinor.Sprout.Dom.CoordinateSystems.Transformations;
using Alrinor.Sprout.Dom.Persistence;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Dom.Windows.CoordinateSystems
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataTypeAttribute(typeof(TransformationSetMetadata))]
    public class TransformationSetViewModel : GroupableViewModel, Alrinor.Sprout.Dom.CoordinateSystems.ITransformationSet, IGroupable, IValidationRuleProvider, IMetadataProvider, IEquatable<ITransformationSet>
    {
        private static readonly ICscsModel EmptyCscsModelField;
        private static readonly IEllipsoid EmptyEllipsoidField;
        private static readonly IGeoidModel EmptyGeoidModelField;
        private static readonly IProjection EmptyProjectionField;
        private static readonly ITransformation EmptyTransformationField;

        private bool areCscsModelsCreated;
        private bool areEllipsoidsCreated;
        private bool areGeoidModelsCreated;
        private bool areProjectionsCreated;
        private bool areTransformationsCreated;
        private IList<ICscsModel> cscsModels;
        private ICscsModel currentCscsModel;
        private IEllipsoid currentEllipsoid;
        private IGeoidModel currentGeoidModel;
        private IProjection currentProjection;
        private ITransformation currentTransformation;
        private IList<IEllipsoid> ellipsoids;
        private IList<IGeoidModel> geoidModels;
        private IList<IProjection> projections;
        private IList<ITransformation> transformations;
        private bool isSelectionOnly;
        private string name;
        private Lazy<EnumViewModel> transformationSetKindViewModel;
        private TransformationSetKind transformationSetKind;
        private TransformationSetFlags transformationSetFlags;
        private IEllipsoid ellipsoid;
        private IProjection projection;
        private ITransformation datumTransformation;
        private ITransformation projectedTransformation;
        private ITransformation localTransformation;
        private ICscsModel cscsModel;
        private IGeoidModel geoidModel;
        private Lazy<EnumViewModel> targetDatumViewModel;
        private GeodeticDatumKind targetDatum;
        private Lazy<EnumViewModel> residualDistributionKindViewModel;
        private ResidualDistributionKind residualDistributionKind;
        private List<Model.IEntity> owners;

        /// <summary>
        /// Initializes a new instance of the <see cref="TransformationSetViewModel"/> class.
        /// </summary>
        /// <param name="boxedObject">The boxed object.</param>
        /// <exception cref="ArgumentNullException">boxedObject</exception>
        public TransformationSetViewModel(Alrinor.Sprout.Dom.CoordinateSystems.TransformationSet boxedObject)
             : this()
        {

            if (boxedObject != null)
            {
                BoxedObject = boxedObject;
            }
            else
            {
                throw new ArgumentNullException("boxedObject");
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TransformationSetViewModel"/> class.
        /// </summary>
        protected TransformationSetViewModel()
        {
            owners = new List<Model.IEntity>();

            transformationSetKindViewModel = new Lazy<EnumViewModel>(CreateTransformationSetKindViewModel);
            targetDatumViewModel = new Lazy<EnumViewModel>(CreateTargetDatumViewModel);
            residualDistributionKindViewModel = new Lazy<EnumViewModel>(CreateResidualDistributionKindViewModel);
        }

        /// <summary>
        /// Gets or sets the Name.
        /// </summary>
        /// <value>The Name.</value>
        public string Name
        {
            get { return name; }
            set
            {
                if (value != name)
                {
                    name = value;
                    RaisePropertyChangedEvent(@"Name");
                }
            }
        }

        /// <summary>
        /// Gets the TransformationSetKindViewModel.
        /// </summary>
        public EnumViewModel TransformationSetKindViewModel
        {
            get { return transformationSetKindViewModel.Value; }
        }

        /// <summary>
        /// Gets / Sets the TransformationSetKind.
        /// </summary>
        public TransformationSetKind TransformationSetKind
        {
            get { return transformationSetKind; }
            set
            {
                transformationSetKind = value;

                RaisePropertyChangedEvent("TransformationSetKind");

                if (transformationSetKindViewModel.IsValueCreated)
                {
                    transformationSetKindViewModel.Value.Value = transformationSetKind;
                }
            }
        }

        /// <summary>
        /// Gets / Sets the TransformationSetFlags.
        /// </summary>
        public TransformationSetFlags TransformationSetFlags
        {
            get { return transformationSetFlags; }
            set
            {
                if (value != transformationSetFlags)
                {
                    transformationSetFlags = value;
                    RaisePropertyChangedEvent("TransformationSetFlags");
                }
            }
        }

        /// <summary>
        /// Gets / Sets the Ellipsoid.
        /// </summary>
        public IEllipsoid Ellipsoid
        {
            get { return ellipsoid; }
            set
            {
                if (value != ellipsoid)
                {
                    ellipsoid = value;
                    RaisePropertyChangedEvent(@"Ellipsoid");
                }
            }
        }

        /// <summary>
        /// Gets / Sets the Projection.
        /// </summary>
        public IProjection Projection
        {
            get { return projection; }
            set
            {
                if (value != projection)
                {
                    projection = value;
                    RaisePropertyChangedEvent("Projection");
                }
            }
        }

        /// <summary>
        /// Gets / Sets the DatumTransformation.
        /// </summary>
        public ITransformation DatumTransformation
        {
            get { return datumTransformation; }
            set
            {
                if (value != datumTransformation)
                {
                    datumTransformation = value;
                    RaisePropertyChangedEvent("DatumTransformation");
                }
            }
        }

        /// <summary>
        /// Gets / Sets the ProjectedTransformation.
        /// </summary>
        public ITransformation ProjectedTransformation
        {
            get { return projectedTransformation; }
            set
            {
                if (value != projectedTransformation)
                {
                    projectedTransformation = value;
                    RaisePropertyChangedEvent("ProjectedTransformation");
                }
            }
        }

        /// <summary>
        /// Gets / Sets the LocalTransformation.
        /// </summary>
        public ITransformation LocalTransformation
        {
            get { return localTransformation; }
            set
            {
                if (value != localTransformation)
                {
                    localTransformation = value;
                    RaisePropertyChangedEvent("LocalTransformation");
                }
            }
        }

        /// <summary>
        /// Gets / Sets the CscsModel.
        /// </summary>
        public ICscsModel CscsModel
        {
            get { return cscsModel; }
            set
            {
                if (value != cscsModel)
                {
                    cscsModel = value;
                    RaisePropertyChangedEvent("CscsModel");
                }
            }
        }

        /// <summary>
        /// Gets / Sets the GeoidModel.
        /// </summary>
        public IGeoidModel GeoidModel
        {
            get { return geoidModel; }
            set
            {
                if (value != geoidModel)
                {
                    geoidModel = value;
                    RaisePropertyChangedEvent("GeoidModel");
                }
            }
        }

        /// <summary>
        /// Gets the TargetDatumViewModel.
        /// </summary>
        public EnumViewModel TargetDatumViewModel
        {
            get { return targetDatumViewModel.Value; }
        }

        /// <summary>
        /// Gets / Sets the TargetDatum.
        /// </summary>
        public GeodeticDatumKind TargetDatum
        {
            get { return targetDatum; }
            set
            {
                targetDatum = value;

                RaisePropertyChangedEvent("TargetDatum");

                if (targetDatumViewModel.IsValueCreated)
                {
                    targetDatumViewModel.Value.Value = targetDatum;
                }
            }
        }

        /// <summary>
        /// Gets the ResidualDistributionKindViewModel.
        /// </summary>
        public EnumViewModel ResidualDistributionKindViewModel
        {
            get { return residualDistributionKindViewModel.Value; }
        }

        /// <summary>
        /// Gets / Sets the ResidualDistributionKind.
        /// </summary>
        public ResidualDistributionKind ResidualDistributionKind
        {
            get { return residualDistributionKind; }
            set
            {
                residualDistributionKind = value;

                RaisePropertyChangedEvent("ResidualDistributionKind");

                if (residualDistributionKindViewModel.IsValueCreated)
                {
                    residualDistributionKindViewModel.Value.Value = residualDistributionKind;
                }
            }
        }


        /// <summary>
        /// Gets Owners.
        /// </summary>
        /// <value>The Owners.</value>
        public List<Model.IEntity> Owners
        {
            get { return owners; }
        }

        /// <summary>
        /// Gets the CSCSModelName.
        /// </summary>
        /// <value>The CSCSModelName.</value>
        public string CSCSModelName
        {
            get { return CscsModel == null ? string.Empty : CscsModel.Name; }
        }

        /// <summary>
        /// Gets the CanAttachCscsModel.
        /// </summary>
        /// <value>The CanAttachCscsModel.</value>
        public bool CanAttachCscsModel
        {
            get
            {
                if (HasEllipsoid)
                {
                    return true;
                }

                if (HasProjectionType)
                {
                    return true;
                }

                if (HasTransformation)
                {
                    return true;
                }

                return HasCscsModel;
            }
        }

        /// <summary>
        /// Gets the CanAttachEllipsoid.
        /// </summary>
        /// <value>The CanAttachEllipsoid.</value>
        public bool CanAttachEllipsoid
        {
            get
            {
                IProjection projection = CurrentProjection;
                object parameter = projection != null ? projection.ProjectionParam : null;
                bool isCustomized = parameter is ICustomized;

                if (transformationSetKind == TransformationSetKind.OneStep)
                {
                    return false;
                }

                if (transformationSetKind == TransformationSetKind.TwoStep)
                {
                    return false;
                }

                if (transformationSetKind == TransformationSetKind.Empty)
                {
                    return false;
                }

                return !isCustomized;
            }
        }

        /// <summary>
        /// Gets the CanAttachGeoidModel.
        /// </summary>
        /// <value>The CanAttachGeoidModel.</value>
        public bool CanAttachGeoidModel
        {
            get
            {
                if (HasEllipsoid)
                {
                    return true;
                }
                if (HasProjectionType)
                {
                    return true;
                }
                if (HasTransformation)
                {
                    return true;
                }

                return HasGeoidModel;
            }
        }

        /// <summary>
        /// Gets the CanAttachProjection.
        /// </summary>
        /// <value>The CanAttachProjection.</value>
        public bool CanAttachProjection
        {
            get
            {
                if (TransformationSetKind == TransformationSetKind.OneStep)
                {
                    return false;
                }

                if (TransformationSetKind == TransformationSetKind.TwoStep)
                {
                    return false;
                }

                return TransformationSetKind != TransformationSetKind.Empty;
            }
        }

        /// <summary>
        /// Gets a value indicating whether [can attach residual distribution kind].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [can attach residual distribution kind]; otherwise, <c>false</c>.
        /// </value>
        public bool CanAttachResidualDistributionKind
        {
            get
            {
                return this.IsAssignable(ResidualDistributionKind);
            }
        }

        /// <summary>
        /// Gets the CanAttachTransformation.
        /// </summary>
        /// <value>The CanAttachTransformation.</value>
        public bool CanAttachTransformation
        {
            get
            {
                return transformationSetKind != TransformationSetKind.Empty;
            }
        }

        /// <summary>
        /// Gets the CscsModels.
        /// </summary>
        /// <value>The CscsModels.</value>
        public IList<ICscsModel> CscsModels
        {
            get
            {
                if (!areCscsModelsCreated)
                {
                    cscsModels = new List<ICscsModel>() { EmptyCscsModel };

                    ExtendedTransformationSet extended = Extended as ExtendedTransformationSet;

                    if (extended != null)
                    {
                        foreach (var item in extended.CscsModels.Where(model => this.IsAssignable(model, CurrentEllipsoid, CurrentProjection)).OrderBy(c => c.Name))
                        {
                            cscsModels.Add(TryBoxAdditional(item));
                        }
                    }

                    areCscsModelsCreated = true;

                    var validationContext = BoxingContext?.ValidationContext;
                    if (validationContext != null)
                    {
                        foreach (var item in cscsModels.OfType<CscsModelViewModel>())
                        {
                            validationContext.ClearValidationsOnTarget(item);
                        }
                    }
                }
                return cscsModels;
            }
        }

        /// <summary>
        /// Gets / Sets the CurrentCscsModel.
        /// </summary>
        public ICscsModel CurrentCscsModel
        {
            get { return currentCscsModel ?? (currentCscsModel = CscsModel ?? CscsModels.FirstOrDefault()); }
            set
            {
                if (object.Equals(currentCscsModel, value)) return;

                currentCscsModel = value;

                RaisePropertyChangedEvent("CurrentCscsModel");

                if (currentCscsModel != null)
                {
                    if (cscsModels != null)
                    {
                        if (!cscsModels.Contains(currentCscsModel))
                        {
                            areCscsModelsCreated = false;
                            CscsModels.Add(currentCscsModel);
                        }
                    }
                }

                RaiseConnectedErrorsChanged(() => CurrentCscsModel);
            }
        }

        /// <summary>
        /// Gets / Sets the CurrentEllipsoid.
        /// </summary>
        public IEllipsoid CurrentEllipsoid
        {
            get { return currentEllipsoid ?? (currentEllipsoid = transformationSetKind != TransformationSetKind.OneStep && Ellipsoid != null ? Ellipsoid : Ellipsoids.FirstOrDefault()); }
            set
            {
                if (value == currentEllipsoid)
                    return;

                currentEllipsoid = value;
                if (TransformationSetKind == TransformationSetKind.OneStep)
                {
                    currentEllipsoid = EmptyEllipsoid;
                }

                areGeoidModelsCreated = false;
                areCscsModelsCreated = false;

                RaisePropertyChangedEvent("CurrentEllipsoid");
                RaisePropertyChangedEvent("CurrentEllipsoid");
                RaisePropertyChangedEvent("CurrentEllipsoid");
                RaisePropertyChangedEvent("CurrentEllipsoid");
                RaisePropertyChangedEvent("CurrentEllipsoid");
                RaisePropertyChangedEvent("CurrentEllipsoid");

                RaiseConnectedErrorsChanged(() => CurrentEllipsoid);
                RaiseConnectedErrorsChanged(() => CurrentProjection);
            }
        }

        /// <summary>
        /// Gets the EllipsoidName.
        /// </summary>
        /// <value>The EllipsoidName.</value>
        public string EllipsoidName
        {
            get
            {
                if (CurrentEllipsoid != null)
                {
                    return CurrentEllipsoid.Name;
                }

                if (Ellipsoid != null)
                {
                    return Ellipsoid.Name;
                }

                return EmptyEllipsoidField.Name;
            }
        }

        /// <summary>
        /// Gets / Sets the CurrentGeoidModel.
        /// </summary>
        public IGeoidModel CurrentGeoidModel
        {
            get { return currentGeoidModel ?? (currentGeoidModel = GeoidModel ?? GeoidModels.FirstOrDefault()); }
            set
            {
                if (object.Equals(currentGeoidModel, value)) return;

                currentGeoidModel = value;

                RaisePropertyChangedEvent("CurrentGeoidModel");

                if (currentGeoidModel != null)
                {
                    if (geoidModels != null)
                    {
                        if (!geoidModels.Contains(currentGeoidModel))
                        {
                            areGeoidModelsCreated = false;
                            GeoidModels.Add(currentGeoidModel);
                            RaisePropertyChangedEvent("CurrentGeoidModel");
                        }
                    }
                }

                RaiseConnectedErrorsChanged(() => CurrentGeoidModel);
            }
        }

        /// <summary>
        /// Gets / Sets the CurrentProjection.
        /// </summary>
        public IProjection CurrentProjection
        {
            get
            {
                return currentProjection ?? (currentProjection = transformationSetKind != TransformationSetKind.OneStep && Projection != null ? Projection : Projections.FirstOrDefault());
            }
            set
            {
                if (object.Equals(currentProjection, value))
                {
                    return;
                }

                currentProjection = value;

                if (value != null)
                {
                    if (value.ProjectionParam is ICustomized)
                    {
                        areEllipsoidsCreated = false;

                        RaisePropertyChangedEvent("CurrentProjection");

                        IEllipsoid foundEllipsoid = EmptyEllipsoid;
                        var c = (value.ProjectionParam as ICustomized).ProjectionKind;

                        if (c == CustomizedProjectionKind.Swiss1903 ||
                            c == CustomizedProjectionKind.Swiss1903_LV03 ||
                            c == CustomizedProjectionKind.Krovak ||
                            c == CustomizedProjectionKind.KrovakModified ||
                            c == CustomizedProjectionKind.KrovakModifiedNorth ||
                            c == CustomizedProjectionKind.UtmBessel1841)
                        {
                            foundEllipsoid = Ellipsoids.FirstOrDefault(s => MathPrecision.AlmostEqualInDecimalPlaces(s.Flattening, 0.0033427731816160996, 10));
                        }
                        else if (c == CustomizedProjectionKind.UtmNonFinite ||
                            c == CustomizedProjectionKind.GaussKruegerNonFinite ||
                            c == CustomizedProjectionKind.LambertCylindricalEqualAreaNonFinite ||
                            c == CustomizedProjectionKind.WebMercator ||
                            c == CustomizedProjectionKind.WebMercatorAuxiliarySphere ||
                            c == CustomizedProjectionKind.Utm ||
                            c == CustomizedProjectionKind.GaussKruger ||
                            c == CustomizedProjectionKind.LambertCylindricalEqualArea)
                        {
                            foundEllipsoid = Ellipsoids.FirstOrDefault(s => MathPrecision.AlmostEqualInDecimalPlaces(s.Flattening, 0.003367003367003367, 10));
                        }
                        else if (c == CustomizedProjectionKind.UtmLegacy)
                        {
                            foundEllipsoid = Ellipsoids.FirstOrDefault(s => MathPrecision.AlmostEqualInDecimalPlaces(s.Flattening, 0.003324449296662885, 10));
                        }
                        else if (c == CustomizedProjectionKind.NTv2Correction)
                        {
                            foundEllipsoid = Ellipsoids.FirstOrDefault(s => MathPrecision.AlmostEqualInDecimalPlaces(s.Flattening, 0.003352923712962688, 10));
                        }
                        else if (c == CustomizedProjectionKind.Pulkovo1942)
                        {
                            foundEllipsoid = Ellipsoids.FirstOrDefault(s => MathPrecision.AlmostEqualInDecimalPlaces(s.Flattening, 0.003352329869259135, 10));
                        }

                        CurrentEllipsoid = foundEllipsoid;
                    }
                }

                areGeoidModelsCreated = false;
                areCscsModelsCreated = false;

                RaisePropertyChangedEvent("CurrentProjection");
                RaisePropertyChangedEvent("CurrentProjection");
                RaisePropertyChangedEvent("CurrentProjection");
                RaisePropertyChangedEvent("CurrentProjection");
                RaisePropertyChangedEvent("CurrentProjection");
                RaisePropertyChangedEvent("CurrentProjection");
                RaisePropertyChangedEvent("CurrentProjection");
                RaisePropertyChangedEvent("CurrentProjection");
                RaisePropertyChangedEvent("CurrentProjection");
                RaisePropertyChangedEvent("CurrentProjection");

                RaiseConnectedErrorsChanged(() => CurrentProjection);
                RaiseConnectedErrorsChanged(() => CurrentEllipsoid);
            }
        }

        /// <summary>
        /// Gets / Sets the CurrentTransformation.
        /// </summary>
        public ITransformation CurrentTransformation
        {
            get
            {

                return currentTransformation ?? (currentTransformation = TransformationSetKind == TransformationSetKind.Datum ? DatumTransformation ?? Transformations.FirstOrDefault() : (TransformationSetKind == TransformationSetKind.OneStep || TransformationSetKind == TransformationSetKind.TwoStep) ? ProjectedTransformation : Transformations.FirstOrDefault());
            }
            set
            {
                if (object.Equals(currentTransformation, value)) return;

                currentTransformation = value;

                if (value != null)
                {
                    if (currentTransformation.ControlPointPairs != null && currentTransformation.ControlPointPairs.Count == 0)
                    {
                        residualDistributionKind = ResidualDistributionKind.None;
                    }

                    areEllipsoidsCreated = false;
                    areProjectionsCreated = false;

                    ITransformationParam param = value.TransformationParam;

                    if (param == null)
                    {
                        datumTransformation = null;
                        transformationSetKind = TransformationSetKind.Undefined;
                        projectedTransformation = null;
                        localTransformation = null;
                    }
                    else if (param is IHelmert3D)
                    {
                        AssignTransformationHelmert3D();
                    }
                    else if (param is IOnestep)
                    {
                        AssignTransformationOneStep();
                    }
                    else if (param is ITwostep)
                    {
                        AssignTransformationTwoStep();
                    }

                    areGeoidModelsCreated = false;
                    areCscsModelsCreated = false;
                }

                RaisePropertyChangedEvent("CurrentTransformation");
                RaisePropertyChangedEvent("CurrentTransformation");
                RaisePropertyChangedEvent("CurrentTransformation");
                RaisePropertyChangedEvent("CurrentTransformation");
                RaisePropertyChangedEvent("CurrentTransformation");
                RaisePropertyChangedEvent("ResidualDistributionKind");
                RaisePropertyChangedEvent("CurrentTransformation");
                RaisePropertyChangedEvent("CurrentTransformation");
                RaisePropertyChangedEvent("CurrentTransformation");
                RaisePropertyChangedEvent("CurrentTransformation");
                RaisePropertyChangedEvent("CurrentTransformation");
                RaisePropertyChangedEvent("CurrentTransformation");
                RaisePropertyChangedEvent("CurrentTransformation");
                RaisePropertyChangedEvent("CurrentTransformation");
                RaisePropertyChangedEvent("CurrentTransformation");
                RaisePropertyChangedEvent("CurrentTransformation");
                RaisePropertyChangedEvent("CurrentTransformation");
                RaisePropertyChangedEvent("CurrentTransformation");

                RaiseConnectedErrorsChanged(() => CurrentTransformation);
            }
        }

        /// <summary>
        /// Assigns the transformation helmert3 d.
        /// </summary>
        private void AssignTransformationHelmert3D()
        {
            TransformationSetKind = TransformationSetKind.Datum;
            datumTransformation = currentTransformation;
            projectedTransformation = null;
        }

        /// <summary>
        /// Assigns the transformation one step.
        /// </summary>
        private void AssignTransformationOneStep()
        {
            projectedTransformation = currentTransformation;
            TransformationSetKind = TransformationSetKind.OneStep;
            datumTransformation = null;
            Ellipsoid = null;
            CurrentEllipsoid = EmptyEllipsoid;
            Projection = null;
            CurrentProjection = EmptyProjection;
        }

        /// <summary>
        /// Assigns the transformation two step.
        /// </summary>
        private void AssignTransformationTwoStep()
        {
            projectedTransformation = currentTransformation;
            TransformationSetKind = TransformationSetKind.TwoStep;
            datumTransformation = null;
            Projection = null;
            CurrentProjection = EmptyProjection;

            var twoStepParam = currentTransformation.TransformationParam as ITwostep;

            if (twoStepParam != null)
            {
                Ellipsoid = (IEllipsoid)twoStepParam.Ellipsoid;
                CurrentEllipsoid = Ellipsoid;
            }
        }

        /// <summary>
        /// Gets the EmptyTransformation.
        /// </summary>
        public ITransformation EmptyTransformation
        {
            get
            { return TryBoxAdditional<ITransformation>(EmptyTransformationField); }
        }

        /// <summary>
        /// Gets the Transformations.
        /// </summary>
        /// <value>The Transformations.</value>
        public IList<ITransformation> Transformations
        {
            get
            {
                if (!areTransformationsCreated)
                {
                    transformations = new List<ITransformation>() { EmptyTransformation };

                    ExtendedTransformationSet extended = Extended as ExtendedTransformationSet;

                    if (extended != null)
                    {
                        foreach (var item in extended.Transformations.Where(t => t.TransformationParam is IHelmert3D || t.TransformationParam is ITwostep || t.TransformationParam is IOnestep).OrderBy(p => p.Name))
                        {
                            transformations.Add(TryBoxAdditional(item));
                        }
                    }

                    var validationContext = BoxingContext?.ValidationContext;
                    if (validationContext != null)
                    {
                        foreach (var item in transformations.OfType<global::Alrinor.Sprout.Dom.Windows.CoordinateSystems.Transformations.TransformationViewModel>())
                        {
                            validationContext?.ClearValidationsOnTarget(item);
                        }
                    }

                    areTransformationsCreated = true;
                }
                return transformations;
            }
        }

        /// <summary>
        /// Gets the Ellipsoids.
        /// </summary>
        /// <value>The Ellipsoids.</value>
        public IList<IEllipsoid> Ellipsoids
        {
            get
            {
                if (!areEllipsoidsCreated)
                {
                    ellipsoids = new List<IEllipsoid>() { EmptyEllipsoid };

                    ExtendedTransformationSet extended = Extended as ExtendedTransformationSet;

                    if (extended != null)
                    {
                        foreach (var item in extended.Ellipsoids.Where(model => this.IsAssignable(model, currentProjection)))
                        {
                            ellipsoids.Add(TryBoxAdditional(item));
                        }
                    }

                    areEllipsoidsCreated = true;
                }
                return ellipsoids;
            }
        }

        /// <summary>
        /// Gets the EmptyEllipsoid.
        /// </summary>
        public IEllipsoid EmptyEllipsoid
        {
            get { return TryBoxAdditional<IEllipsoid>(EmptyEllipsoidField); }
        }

        /// <summary>
        /// Gets the EmptyCscsModel.
        /// </summary>
        public ICscsModel EmptyCscsModel
        {
            get { return TryBoxAdditional<ICscsModel>(EmptyCscsModelField); }
        }

        /// <summary>
        /// Gets the EmptyGeoidModel.
        /// </summary>
        public IGeoidModel EmptyGeoidModel
        {
            get { return TryBoxAdditional<IGeoidModel>(EmptyGeoidModelField); }
        }

        /// <summary>
        /// Gets the GeoidModelName.
        /// </summary>
        /// <value>The GeoidModelName.</value>
        public string GeoidModelName
        {
            get { return GeoidModel == null ? string.Empty : GeoidModel.Name; }
        }

        /// <summary>
        /// Gets the GeoidModels.
        /// </summary>
        /// <value>The GeoidModels.</value>
        public IList<IGeoidModel> GeoidModels
        {
            get
            {
                if (!areGeoidModelsCreated)
                {
                    geoidModels = new List<IGeoidModel>() { EmptyGeoidModel };

                    ExtendedTransformationSet extended = Extended as ExtendedTransformationSet;

                    if (extended != null)
                    {
                        foreach (var item in extended.GeoidModels.Where(model => this.IsAssignable(model, CurrentEllipsoid, CurrentProjection)).OrderBy(c => c.Name))
                        {
                            geoidModels.Add(TryBoxAdditional(item));
                        }
                    }

                    var validationContext = BoxingContext?.ValidationContext;
                    if (validationContext != null)
                    {
                        foreach (var item in geoidModels.OfType<GeoidModelViewModel>())
                        {
                            validationContext.ClearValidationsOnTarget(item);
                        }
                    }

                    areGeoidModelsCreated = true;
                }
                return geoidModels;
            }
        }

        /// <summary>
        /// Gets the EmptyProjection.
        /// </summary>
        public IProjection EmptyProjection
        {
            get { return TryBoxAdditional<IProjection>(EmptyProjectionField); }
        }

        /// <summary>
        /// Gets the Projections.
        /// </summary>
        /// <value>The Projections.</value>
        public IList<IProjection> Projections
        {
            get
            {
                if (!areProjectionsCreated)
                {
                    projections = new List<IProjection>() { EmptyProjection };

                    ExtendedTransformationSet extended = Extended as ExtendedTransformationSet;

                    if (extended != null)
                    {
                        foreach (var item in extended.Projections.OrderBy(p => p.Name))
                        {
                            projections.Add(TryBoxAdditional(item));
                        }
                    }

                    var validationContext = BoxingContext?.ValidationContext;
                    if (validationContext != null)
                    {
                        foreach (var item in projections.OfType<Projections.ProjectionViewModel>())
                        {
                            validationContext.ClearValidationsOnTarget(item);
                        }
                    }

                    areProjectionsCreated = true;
                }
                return projections;
            }
        }

        /// <summary>
        /// Gets a value indicating whether a CSCS model with a local file is assigned.
        /// </summary>
        public bool HasCscsModel
        {
            get
            {
                if (cscsModel != null)
                {
                    return !string.IsNullOrEmpty(cscsModel.LocalFileName);
                }

                return false;
            }
        }

        /// <summary>
        /// Gets a value indicating whether the current projection has editable parameters.
        /// </summary>
        public bool HasCurrentProjectionParameters
        {
            get
            {
                var _localTransformationSetKind = TransformationSetKind;

                if (_localTransformationSetKind == TransformationSetKind.OneStep)
                {
                    return false;
                }

                if (_localTransformationSetKind == TransformationSetKind.TwoStep)
                {
                    var param = ProjectedTransformation == null ? null : ProjectedTransformation.TransformationParam;

                    var twoStepParm = param as ITwostep;
                    if (twoStepParm != null && twoStepParm.Projection != null)
                    {
                        return !(twoStepParm.Projection is ICustomized);
                    }

                    return false;
                }

                if (currentProjection != null && currentProjection.ProjectionParam != null)
                {
                    return !(currentProjection.ProjectionParam is ICustomized);
                }

                return false;
            }
        }

        /// <summary>
        /// Gets a value indicating whether a datum transformation is assigned.
        /// </summary>
        public bool HasDatumTransformation
        {
            get { return datumTransformation != null; }
        }

        /// <summary>
        /// Gets a value indicating whether an ellipsoid is selected.
        /// </summary>
        public bool HasEllipsoid
        {
            get
            {
                if (CurrentEllipsoid == null)
                {
                    return false;
                }

                if (object.Equals(CurrentEllipsoid, EmptyEllipsoid))
                {
                    return false;
                }

                return transformationSetKind != TransformationSetKind.OneStep;
            }
        }

        /// <summary>
        /// Gets a value indicating whether a geoid model with a local file is assigned.
        /// </summary>
        public bool HasGeoidModel
        {
            get
            {
                if (geoidModel != null)
                {
                    return !string.IsNullOrEmpty(geoidModel.LocalFileName);
                }

                return false;
            }
        }

        /// <summary>
        /// Gets a value indicating whether a local transformation is assigned.
        /// </summary>
        public bool HasLocalTransformation
        {
            get { return localTransformation != null; }
        }

        /// <summary>
        /// Gets a value indicating whether a projected transformation is assigned.
        /// </summary>
        public bool HasProjectedTransformation
        {
            get { return projectedTransformation != null; }
        }

        /// <summary>
        /// Gets a value indicating whether a projection is assigned.
        /// </summary>
        public bool HasProjection
        {
            get { return projection != null; }
        }

        /// <summary>
        /// Gets a value indicating whether the assigned projection has editable parameters.
        /// </summary>
        public bool HasProjectionParameters
        {
            get
            {
                if (projection == null)
                {
                    return false;
                }

                if (transformationSetKind == TransformationSetKind.OneStep)
                {
                    return false;
                }

                if (projection.ProjectionParam != null)
                {
                    return !(projection.ProjectionParam is ICustomized);
                }

                return false;
            }
        }

        /// <summary>
        /// Gets a value indicating whether a projection type is selected.
        /// </summary>
        public bool HasProjectionType
        {
            get
            {
                if (CurrentProjection == null)
                {
                    return false;
                }

                if (((IEquatable<IProjection>)currentProjection).Equals(EmptyProjectionField))
                {
                    return false;
                }

                return transformationSetKind != TransformationSetKind.OneStep;
            }
        }

        /// <summary>
        /// Gets a value indicating whether any transformation is assigned.
        /// </summary>
        public bool HasTransformation
        {
            get
            {
                if (HasDatumTransformation)
                {
                    return true;
                }

                if (HasProjectedTransformation)
                {
                    return true;
                }

                return HasLocalTransformation;
            }
        }

        private EnumViewModel CreateTransformationSetKindViewModel()
        {
            var result = new EnumViewModel(typeof(TransformationSetKind), transformationSetKind);
            result.PropertyChanged += UpdateTransformationSetKind;
            return result;
        }

        /// <summary>
        /// Updates the transformation set kind.
        /// </summary>
        void UpdateTransformationSetKind(object sender, PropertyChangedEventArgs e)
        {
            transformationSetKind = (Alrinor.Sprout.Dom.CoordinateSystems.TransformationSetKind)transformationSetKindViewModel.Value.Value;
            RaisePropertyChangedEvent("TransformationSetKind");
        }

        private EnumViewModel CreateTargetDatumViewModel()
        {
            var result = new EnumViewModel(typeof(global::Alrinor.Sprout.Dom.GeodeticDatumKind), targetDatum);
            result.PropertyChanged += UpdateTargetDatum;
            return result;
        }

        /// <summary>
        /// Updates the target datum.
        /// </summary>
        void UpdateTargetDatum(object sender, PropertyChangedEventArgs e)
        {
            targetDatum = (Alrinor.Sprout.Dom.GeodeticDatumKind)targetDatumViewModel.Value.Value;
            RaisePropertyChangedEvent("TargetDatum");
        }

        private EnumViewModel CreateResidualDistributionKindViewModel()
        {
            var result = new EnumViewModel(typeof(ResidualDistributionKind), residualDistributionKind);
            result.PropertyChanged += UpdateResidualDistributionKind;
            return result;
        }

        /// <summary>
        /// Updates the residual distribution kind.
        /// </summary>
        private void UpdateResidualDistributionKind(object sender, PropertyChangedEventArgs e)
        {
            residualDistributionKind = (ResidualDistributionKind)residualDistributionKindViewModel.Value.Value;
            RaisePropertyChangedEvent("ResidualDistributionKind");
        }

        private bool HasCurrentTransformation()
        {
            if (currentTransformation == EmptyTransformation)
            {
                return false;
            }

            return HasTransformation;
        }

        private bool HasCurrentProjection()
        {
            if (currentProjection == EmptyProjection)
            {
                return false;
            }

            return HasProjection;
        }

        private bool HasCurrentEllipsoid()
        {
            if (currentEllipsoid == EmptyEllipsoid)
            {
                return false;
            }

            return HasEllipsoid;
        }

        private bool HasCurrentCscsModel()
        {
            if (currentCscsModel == EmptyCscsModel)
            {
                return false;
            }

            return HasCscsModel;
        }

        private bool HasCurrentGeoidModel()
        {
            if (currentGeoidModel == EmptyGeoidModel)
            {
                return false;
            }

            return HasGeoidModel;
        }

        private string ValidateTransformation()
        {
            if (HasCurrentTransformation())
            {
                return null;
            }
            if (HasCurrentEllipsoid())
            {
                return null;
            }
            if (HasCurrentProjection())
            {
                return null;
            }
            return Resources.TransformationSetViewModel_ValidateComponents_Coordiante_System_is_not_valid;
        }

        private string ValidateEllipsoidAndProjection()
        {
            if (HasCurrentTransformation())
            {
                if (HasCurrentProjection() && !HasCurrentEllipsoid())
                    return Resources.TransformationSetViewModel_ValidateComponents_Coordiante_System_is_not_valid;
                return null;
            }
            if (!HasCurrentEllipsoid())
                return Resources.TransformationSetViewModel_ValidateComponents_Coordiante_System_is_not_valid;
            return null;
        }

        private string ValidateCscsModel()
        {
            if (HasCurrentCscsModel())
            {
                if (this.IsAssignable(currentCscsModel, currentEllipsoid, currentProjection))
                {
                    return null;
                }
                return Resources.TransformationSetViewModel_ValidateComponents_Coordiante_System_is_not_valid;
            }
            return null;
        }

        private string ValidateGeoidModel()
        {
            if (HasCurrentGeoidModel())
            {
                if (this.IsAssignable(currentGeoidModel, currentEllipsoid, currentProjection))
                {
                    return null;
                }
                return Resources.TransformationSetViewModel_ValidateComponents_Coordiante_System_is_not_valid;
            }
            return null;
        }

        private string ValidateComponents()
        {
            var transformationSet = this as ITransformationSet;
            if (transformationSet.IsValid())
                return null;
            return Resources.TransformationSetViewModel_ValidateComponents_Coordiante_System_is_not_valid;
        }

        System.Collections.Generic.IEnumerable<ValidationRuleContainer> IValidationRuleProvider.GetValidationRules()
        {
            yield return ValidationRuleContainer.Simple(this, () => CurrentTransformation, ValidateTransformation);

            yield return ValidationRuleContainer.Simple(this, () => CurrentEllipsoid, ValidateEllipsoidAndProjection);

            yield return ValidationRuleContainer.Simple(this, () => CurrentProjection, ValidateEllipsoidAndProjection);

            yield return ValidationRuleContainer.Simple(this, () => CurrentCscsModel, ValidateCscsModel);

            yield return ValidationRuleContainer.Simple(this, () => CurrentGeoidModel, ValidateGeoidModel);
        }

        /// <summary>
        /// Indicates whether the current object is equal to another object of the same type.
        /// </summary>
        /// <returns>
        /// true if the current object is equal to the <paramref name="other"/> parameter; otherwise, false.
        /// </returns>
        /// <param name="other">An object to compare with this object.</param>
        public bool Equals(ITransformationSet other)
        {
            return TransformationSetMetadata.AreEqual(this, other);
        }

        /// <summary>
        /// Gets / Sets if the TransformationSet is designated to selection only assignment
        /// </summary>
        /// <value>
        /// The IsSelectionOnly property.
        /// </value>
        public bool IsSelectionOnly
        {
            get { return isSelectionOnly; }
            set
            {
                isSelectionOnly = value;
            }
        }

        /// <summary>
        /// Gets the ProjectionName.
        /// </summary>
        /// <value>The ProjectionName.</value>
        public string ProjectionName
        {
            get
            {
                var _localTransformationSetKind = TransformationSetKind;

                if (_localTransformationSetKind == TransformationSetKind.OneStep)
                {
                    return EmptyProjectionField.Name;
                }

                if (_localTransformationSetKind == TransformationSetKind.TwoStep)
                {
                    var param = ProjectedTransformation == null ? null : ProjectedTransformation.TransformationParam;

                    var twoStepParm = param as ITwostep;
                    if (twoStepParm != null)
                    {
                        var result = twoStepParm.OriginalProjectionName;
                        if (result != null)
                        {
                            return result;
                        }
                    }

                    return EmptyProjectionField.Name;
                }

                if (CurrentProjection != null)
                {
                    return CurrentProjection.Name;
                }

                return Projection == null ? EmptyProjectionField.Name : Projection.Name;
            }
        }

        /// <summary>
        /// Gets the ProjectionType.
        /// </summary>
        /// <value>The ProjectionType.</value>
        public string ProjectionType
        {
            get
            {
                var _localTransformationSetKind = TransformationSetKind;

                if (_localTransformationSetKind == TransformationSetKind.OneStep)
                {
                    return string.Empty;
                }

                if (_localTransformationSetKind == TransformationSetKind.TwoStep)
                {
                    var param = ProjectedTransformation == null ? null : ProjectedTransformation.TransformationParam;

                    var twoStepParm = param as ITwostep;
                    if (twoStepParm != null)
                    {
                        var result = twoStepParm.Projection;
                        if (result != null)
                        {
                            var kind = result.Kind();
                            if (kind != null)
                            {
                                return kind;
                            }
                        }
                    }

                    return string.Empty;
                }

                if (CurrentProjection == null)
                    return string.Empty;

                return CurrentProjection.Kind();
            }
        }

        /// <summary>
        /// Gets the TransformationName.
        /// </summary>
        /// <value>The TransformationName.</value>
        public string TransformationName
        {
            get
            {
                if (HasProjectedTransformation)
                {
                    return ProjectedTransformation.Name;
                }

                if (HasDatumTransformation)
                {
                    return DatumTransformation.Name;
                }

                if (CurrentTransformation != null)
                {
                    return CurrentTransformation.Name;
                }

                return EmptyTransformation.Name;
            }
        }

        /// <summary>
        /// Gets the TransformationType.
        /// </summary>
        /// <value>The TransformationType.</value>
        public string TransformationType
        {
            get
            {
                if (ProjectedTransformation == null)
                {
                    if (DatumTransformation == null)
                    {
                        return string.Empty;
                    }
                    else
                    {
                        return EnumTranslationProvider.GetTranslation(TransformationSetKind);
                    }
                }
                else
                {
                    return EnumTranslationProvider.GetTranslation(TransformationSetKind);
                }
            }
        }
    }
}
