using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Linq.Expressions;

using Alrinor.Sprout.ComponentModel.Validation;
using Alrinor.Sprout.ComponentModel.ViewModels;
using Alrinor.Sprout.Dom.Extended.Features;
using Alrinor.Sprout.Dom.Features;
using IBoundary = Alrinor.Sprout.Dom.Features.IBoundary;
using Alrinor.Sprout.Dom.Windows.Properties;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Media;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Constraints;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Workspace.Cache;

namespace Alrinor.Sprout.Dom.Windows.Features
{
    /// <summary>
    /// Wraps a <see cref="Surface"/>
    /// </summary>
    [MetadataType(typeof(SurfaceMetadata))]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public partial class SurfaceViewModel : FeatureEntityViewModel, ISurface, IFeature, IGroupable, IMetadataProvider, IEquatable<IGroupable>, IStyleable, IEquatable<IFeature>, IContainsContours, IEquatable<ISurface>
    {
        /// <summary>
        /// Contour smoothing intensity kind.
        /// </summary>
        public ContourSmoothingIntensityKind ContourSmoothingIntensityKind
        {
            get
            {
                if (!contourSmoothingIntensityKind.HasValue)
                {
                    contourSmoothingIntensityKind = Enum.IsDefined(typeof(ContourSmoothingIntensityKind), contourSmoothingIntensity) ? (ContourSmoothingIntensityKind) contourSmoothingIntensity : ContourSmoothingIntensityKind.Max;
                }

                return contourSmoothingIntensityKind.Value;
            }
            set
            {
                var oldKind = contourSmoothingIntensityKind;
                var newKind = value;
                if (oldKind != newKind)
                {
                    contourSmoothingIntensityKind = value;
                    NotifyOfPropertyChange("ContourSmoothingIntensityKind");
                    UpdateContourSmoothingIntensity(value);
                }
            }
        }

        /// <summary>
        /// ContourSmoothingIntensity view model.
        /// </summary>
        public EnumViewModel ContourSmoothingIntensityKindViewModel
        {
            get
            {
                if (contourSmoothingIntensityKindViewModel == null)
                {
                    contourSmoothingIntensityKindViewModel =
                        new Lazy<EnumViewModel>(
                            () => new EnumViewModel(typeof (ContourSmoothingIntensityKind),
                                this.ContourSmoothingIntensityKind));
                }

                return contourSmoothingIntensityKindViewModel.Value;
            }
        }

        /// <summary>
        /// Returns boolean if Id is equal to SurfacesGuid from Select Layer - only the Default library is locked to Layer combo.
        /// </summary>
        public bool IsDefaultSurfacesLayer
        {
            get
            {
                return Id.Equals((SelectedLayer as Identifyable)?.Id);
            }
        }

        #region Properties

        /// <summary>
        /// Major color by layer.
        /// </summary>
        public Color MajorContourColorByLayer
        {
            get { return this.majorContourColorByLayer; }
            set
            {
                if (this.majorContourColorByLayer != value)
                {
                    this.majorContourColorByLayer = value;
                    this.RaisePropertyChangedEvent("MajorContourColorByLayer");
                }
            }
        }

        /// <summary>
        /// Major color value source.
        /// </summary>
        public object MajorContourColorValueSource
        {
            get
            {
                return this.majorContourColorSource;
            }
            set
            {
                if (!object.Equals(value, this.majorContourColorSource))
                {
                    this.majorContourColorSource = value;
                    this.RaisePropertyChangedEvent("MajorContourColorValueSource");
                }
            }
        }

        /// <summary>
        /// Major line style by layer.
        /// </summary>
        public int MajorContourLineStyleByLayer
        {
            get { return this.majorContourLineStyleByLayer; }
            set
            {
                if (this.majorContourLineStyleByLayer != value)
                {
                    this.majorContourLineStyleByLayer = value;
                    this.RaisePropertyChangedEvent("MajorContourLineStyleByLayer");
                }
            }
        }

        /// <summary>
        /// Major line style value source.
        /// </summary>
        public object MajorContourLineStyleValueSource
        {
            get
            {
                return this.majorContourLineStyleSource;
            }
            set
            {
                if (!object.Equals(value, this.majorContourLineStyleSource))
                {
                    this.majorContourLineStyleSource = value;
                    this.RaisePropertyChangedEvent("MajorContourLineStyleValueSource");
                }
            }
        }

        /// <summary>
        /// Major thickness by layer.
        /// </summary>
        public int MajorContourThicknessByLayer
        {
            get { return this.majorContourThicknessByLayer; }
            set
            {
                if (this.majorContourThicknessByLayer != value)
                {
                    this.majorContourThicknessByLayer = value;
                    this.RaisePropertyChangedEvent("MajorContourThicknessByLayer");
                }
            }
        }

        /// <summary>
        /// Major thickness value source.
        /// </summary>
        public object MajorContourThicknessValueSource
        {
            get
            {
                return this.majorContourThicknessSource;
            }
            set
            {
                if (!object.Equals(value, this.majorContourThicknessSource))
                {
                    this.majorContourThicknessSource = value;
                    this.RaisePropertyChangedEvent("MajorContourThicknessValueSource");
                }
            }
        }

        /// <summary>
        /// Minor color by layer.
        /// </summary>
        public Color MinorContourColorByLayer
        {
            get { return this.minorContourColorByLayer; }
            set
            {
                if (this.minorContourColorByLayer != value)
                {
                    this.minorContourColorByLayer = value;
                    this.RaisePropertyChangedEvent("MinorContourColorByLayer");
                }
            }
        }

        /// <summary>
        /// Minor color value source.
        /// </summary>
        public object MinorContourColorValueSource
        {
            get
            {
                return this.minorContourColorSource;
            }
            set
            {
                if (!object.Equals(value, this.minorContourColorSource))
                {
                    this.minorContourColorSource = value;
                    this.RaisePropertyChangedEvent("MinorContourColorValueSource");
                }
            }
        }

        /// <summary>
        /// Minor line style by layer.
        /// </summary>
        public int MinorContourLineStyleByLayer
        {
            get { return this.minorContourLineStyleByLayer; }
            set
            {
                if (this.minorContourLineStyleByLayer != value)
                {
                    this.minorContourLineStyleByLayer = value;
                    this.RaisePropertyChangedEvent("MinorContourLineStyleByLayer");
                }
            }
        }

        /// <summary>
        /// Minor line style value source.
        /// </summary>
        public object MinorContourLineStyleValueSource
        {
            get
            {
                return this.minorContourLineStyleSource;
            }
            set
            {
                if (!object.Equals(value, this.minorContourLineStyleSource))
                {
                    this.minorContourLineStyleSource = value;
                    this.RaisePropertyChangedEvent("MinorContourLineStyleValueSource");
                }
            }
        }

        /// <summary>
        /// Minor thickness by layer.
        /// </summary>
        public int MinorContourThicknessByLayer
        {
            get { return this.minorContourThicknessByLayer; }
            set
            {
                if (this.minorContourThicknessByLayer != value)
                {
                    this.minorContourThicknessByLayer = value;
                    this.RaisePropertyChangedEvent("MinorContourThicknessByLayer");
                }
            }
        }

        /// <summary>
        /// Minor thickness value source.
        /// </summary>
        public object MinorContourThicknessValueSource
        {
            get
            {
                return this.minorContourThicknessSource;
            }
            set
            {
                if (!object.Equals(value, this.minorContourThicknessSource))
                {
                    this.minorContourThicknessSource = value;
                    this.RaisePropertyChangedEvent("MinorContourThicknessValueSource");
                }
            }
        }

        #region Properties for table combos

        /// <summary>
        /// Specifies color chosen by user.
        /// </summary>
        public Color SelectedMajorContourColor
        {
            get { return this.selectedMajorContourColor; }
            set
            {
                this.selectedMajorContourColor = value;
                this.RaisePropertyChangedEvent("SelectedMajorContourColor");
            }
        }

        /// <summary>
        /// Specifies linestyle chosen by user.
        /// </summary>
        public int SelectedMajorContourLineStyle
        {
            get { return this.selectedMajorContourLineStyle; }
            set
            {
                this.selectedMajorContourLineStyle = value;
                this.RaisePropertyChangedEvent("SelectedMajorContourLineStyle");
            }
        }

        /// <summary>
        /// Specifies thickness chosen by user.
        /// </summary>
        public int SelectedMajorContourThickness
        {
            get { return this.selectedMajorContourThickness; }
            set
            {
                this.selectedMajorContourThickness = value;
                this.RaisePropertyChangedEvent("SelectedMajorContourThickness");
            }
        }

        /// <summary>
        /// Specifies color chosen by user.
        /// </summary>
        public Color SelectedMinorContourColor
        {
            get { return this.selectedMinorContourColor; }
            set
            {
                this.selectedMinorContourColor = value;
                this.RaisePropertyChangedEvent("SelectedMinorContourColor");
            }
        }

        /// <summary>
        /// Specifies linestyle chosen by user.
        /// </summary>
        public int SelectedMinorContourLineStyle
        {
            get { return this.selectedMinorContourLineStyle; }
            set
            {
                this.selectedMinorContourLineStyle = value;
                this.RaisePropertyChangedEvent("SelectedMinorContourLineStyle");
            }
        }

        /// <summary>
        /// Specifies thickness chosen by user.
        /// </summary>
        public int SelectedMinorContourThickness
        {
            get { return this.selectedMinorContourThickness; }
            set
            {
                this.selectedMinorContourThickness = value;
                this.RaisePropertyChangedEvent("SelectedMinorContourThickness");
            }
        }

        /// <summary>
        /// The surface color mode.
        /// </summary>
        public Dom.Features.SurfaceColorMode SurfaceColorMode
        {
            get { return this.surfaceColorMode ?? (this.surfaceColorMode = this.ColorSchema?.ColorMode ?? SurfaceColorMode.Undefined).Value; }
            set
            {
                var newMode = value;
                if (this.surfaceColorMode != newMode)
                {
                    this.surfaceColorMode = value;
                    this.NotifyOfPropertyChange(() => this.SurfaceColorMode);
                }
            }
        }

        /// <summary>
        /// Surface color mode viewmodel to be used in table.
        /// </summary>
        public EnumViewModel SurfaceColorModeViewModel
        {
            get
            {
                if (this.surfaceColorModeViewModel == null)
                {
                    this.surfaceColorModeViewModel = new Lazy<EnumViewModel>(() => new EnumViewModel(typeof(SurfaceColorMode), this.SurfaceColorMode)
                    {
                        EnumType = typeof(SurfaceColorMode),
                        Value = this.SurfaceColorMode,
                        DisplayPredicate = o =>
                        {
                            var extendedSurface = this.Extended as ExtendedSurface;
                            return extendedSurface != null
                                ? extendedSurface.IsApplicable((SurfaceColorMode)o)
                                : (SurfaceColorMode)o == SurfaceColorMode.Undefined;
                        }
                    });
                }
                return this.surfaceColorModeViewModel.Value;
            }
        }

        /// <summary>
        /// Gets the unconstrained mesh if present.
        /// </summary>
        public IUnconstrainedMesh UnconstrainedMesh
        {
            get { return this.unconstrainedMesh ?? (this.unconstrainedMesh = this.TryBoxAdditional<IUnconstrainedMesh>(((ISurface)this.BoxedObject).UnconstrainedMesh)); }
        }
		
        #endregion
        #endregion
        /// <summary>
        /// Get validation rules for <see cref="SurfaceViewModel"/>.
        /// </summary>
        /// <returns>Validation rules.</returns>
        public override IEnumerable<ValidationRuleContainer> GetValidationRules()
        {
            foreach (var rule in base.GetValidationRules())
            {
                yield return rule;
            }

            var triangleSizeValidationPath = new ValidationTargetPath(ObjectPath.Self);
            triangleSizeValidationPath.AddProperty("MaxTriangleSize");
            triangleSizeValidationPath.AddProperty("MinTriangleSize");
            yield return new ValidationRuleContainer(this, this.ValidateTriangleSize, triangleSizeValidationPath);

            yield return ValidationRuleContainer.Simple(this, () => this.MinorContourInterval, this.ValidateMinorContourInterval);

            yield return ValidationRuleContainer.Simple(this, () => this.MajorContourFrequency, this.ValidateMajorContourFrequency);
        }

        protected override bool IsNameUnique()
        {
            if (this.existingSurfaceNames == null)
            {
                this.existingSurfaceNames =
                    ((QueryCache)QueryCache.ActiveQueryCache).LibrarySurfaces
                        .Where(l => !l.IsIdentical(this.Id))
                        .Select(l => l.FeatureId)
                        .ToHashSet(StringComparer.InvariantCultureIgnoreCase);
            }

            return !this.existingSurfaceNames.Contains(this.FeatureId);
        }

        /// <summary>
        /// Update ContourSmoothingIntensity with passed value.
        /// </summary>
        /// <param name="newContourSmoothingIntensityKind">New intensity kind.</param>
        private void UpdateContourSmoothingIntensity(ContourSmoothingIntensityKind newContourSmoothingIntensityKind)
        {
            this.contourSmoothingIntensity = (int)newContourSmoothingIntensityKind;
            this.RaisePropertyChangedEvent("ContourSmoothingIntensity");
        }

        /// <summary>
        /// Validates the MajorContourFrequency for being set and not negative.
        /// </summary>
        private string ValidateMajorContourFrequency()
        {
            if (!this.HasNativeContours())
            {
                return null;
            }

            if (double.IsNaN(this.MajorContourFrequency))
            {
                return Alrinor.Sprout.ComponentModel.Properties.Resources.ValidationRule_Must_Be_Set;
            }

            return this.MajorContourFrequency >= 0 
                ? null 
                : Resources.ValidationRule_Positive;
        }

        /// <summary>
        /// Validates the <c>MinorContourInterval</c> for not being <c>NaN</c> and positive.
        /// </summary>
        private string ValidateMinorContourInterval()
        {
            if (!this.HasNativeContours())
            {
                return null;    // no validation needed if surface has no native contours
            }

            if (double.IsNaN(this.MinorContourInterval))
            {
                return Alrinor.Sprout.ComponentModel.Properties.Resources.ValidationRule_Must_Be_Set;
            }

            return this.MinorContourInterval > 0d ? null : Resources.ValidationRule_Positive;
        }

        /// <summary>
        /// Validates the <c>MaxTriangleSize</c> and <c>MinTriangleSize</c> for being numbers when regular meshing is used
        /// and the maximum being greater or equal to the minimum.
        /// </summary>
        private string ValidateTriangleSize()
        {
            if (this.meshingMethod == MeshingMethod.Regular)
            {
                if (double.IsNaN(this.MaxTriangleSize))
                {
                    return Resources.SurfaceViewModel_ValidateTriangleSize_Invalid_triangle_sizes_specified;
                }

                if (!double.IsNaN(this.MinTriangleSize))
                {
                    if (this.MaxTriangleSize < this.MinTriangleSize)
                    {
                        return Resources.SurfaceViewModel_ValidateTriangleSize_Invalid_triangle_sizes_specified;
                    }
                }
                else
                {
                    return Resources.SurfaceViewModel_ValidateTriangleSize_Invalid_triangle_sizes_specified;
                }
            }
            return null;
        }

        protected SurfaceViewModel()
        {
        }

        /// <summary>
        /// Creates a new instance of the <see cref="SurfaceViewModel"/> class.
        /// boxedObject can be null when creating a new ViewModel (default constructor).
        /// </summary>
        /// <param name="boxedObject">Boxed object.</param>
        public SurfaceViewModel(Surface boxedObject) : this()
        {
            if (boxedObject != null)
            {
                this.BoxedObject = boxedObject;
            }
            else
            {
                throw new ArgumentNullException("boxedObject");
            }
        }

        /// <summary>
        /// surface kind viewmodel. 
        /// </summary>
        public EnumViewModel SurfaceKindViewModel => this.surfaceKindViewModel.Value;

        /// <summary>
        /// Surface kind.
        /// </summary>
        public SurfaceKind SurfaceKind
        {
            get
            {
                return this.surfaceKind;
            }

            set
            {
                this.surfaceKind = value;
                this.RaisePropertyChangedEvent("SurfaceKind");
                if (this.surfaceKindViewModel.IsValueCreated)
                {
                    this.surfaceKindViewModel.Value.Value = this.surfaceKind;
                }
            }
        }

        /// <summary>
        /// Boundaries property.
        /// </summary>
        public List<IBoundary> Boundaries
        {
            get { return this.boundaries; }
            private set
            {
                if (!object.Equals(value, this.boundaries))
                {
                    this.boundaries = value;
                    this.RaisePropertyChangedEvent("Boundaries");
                }
            }
        }

        /// <summary>
        /// Breaklines property.
        /// </summary>
        public List<IBreakline> Breaklines
        {
            get { return this.breaklines; }
            private set
            {
                if (!object.Equals(value, this.breaklines))
                {
                    this.breaklines = value;
                    this.RaisePropertyChangedEvent("Breaklines");
                }
            }
        }

        /// <summary>
        /// Contours property.
        /// </summary>
        public List<IContour> Contours
        {
            get { return this.contours; }
            private set
            {
                if (!object.Equals(value, this.contours))
                {
                    this.contours = value;
                    this.RaisePropertyChangedEvent("Contours");
                }
            }
        }

        /// <summary>
        /// References property.
        /// </summary>
        public List<ISurfaceReference> References
        {
            get { return this.references; }
            set
            {
                if (!object.Equals(value, this.references))
                {
                    this.references = value;
                    this.RaisePropertyChangedEvent("References");
                }
            }
        }

        /// <summary>
        /// Minimum size of a mesh triangle for regular meshing.
        /// </summary>
        public double MinTriangleSize
        {
            get
            {
                return this.minTriangleSize;
            }

            set
            {
                if (!object.Equals(value, this.minTriangleSize))
                {
                    this.minTriangleSize = value;
                    this.RaisePropertyChangedEvent("MinTriangleSize");
                    this.RaiseConnectedErrorsChanged("MinTriangleSize");
                }
            }
        }

        /// <summary>
        /// Maximum size of a mesh triangle for regular meshing.
        /// </summary>
        public double MaxTriangleSize
        {
            get
            {
                return this.maxTriangleSize;
            }

            set
            {
                if (!object.Equals(value, this.maxTriangleSize))
                {
                    this.maxTriangleSize = value;
                    this.RaisePropertyChangedEvent("MaxTriangleSize");
                    this.RaiseConnectedErrorsChanged("MaxTriangleSize");
                }
            }
        }

        public EnumViewModel MeshingMethodViewModel => this.meshingMethodViewModel.Value;

        /// <summary>
        /// Gets or sets mesh method.
        /// </summary>
        public MeshingMethod MeshingMethod
        {
            get { return this.meshingMethod; }
            set
            {
                this.meshingMethod = value;
                this.RaisePropertyChangedEvent("MeshingMethod");
                if (this.meshingMethodViewModel.IsValueCreated)
                {
                    this.meshingMethodViewModel.Value.Value = this.meshingMethod;
                }
            }
        }

        public EnumViewModel NormalCalculationMethodViewModel => this.normalCalculationMethodViewModel.Value;
      
        /// <summary>
        /// The method used to calculate viewer normals.
        /// </summary>
        public MeshNormalCalculationMethod NormalCalculationMethod
        {
            get { return this.normalCalculationMethod; }
            set
            {
                this.normalCalculationMethod = value;
                this.RaisePropertyChangedEvent("NormalCalculationMethod");
                if (this.normalCalculationMethodViewModel.IsValueCreated)
                {
                    this.normalCalculationMethodViewModel.Value.Value = this.normalCalculationMethod;
                }
            }
        }

        #region Contours
        /// <summary>
        /// Interval between minor contour lines. NaN means no default value is set.
        /// </summary>
        public double MinorContourInterval
        {
            get { return this.minorContourInterval; }
            set
            {
                if (!object.Equals(value, this.minorContourInterval))
                {
                    this.minorContourInterval = value;
                    this.RaisePropertyChangedEvent("MinorContourInterval");
                }
            }
        }

        /// <summary>
        /// Interval between major contour lines. Zero means contours should not be calculated.
        /// </summary>
        public int MajorContourFrequency
        {
            get
            {
                return this.majorContourFrequency;
            }

            set
            {
                if (!object.Equals(value, this.majorContourFrequency))
                {
                    this.majorContourFrequency = value;
                    this.RaisePropertyChangedEvent("MajorContourFrequency");
                }
            }
        }

        public EnumViewModel ContourSmoothingKindViewModel => this.contourSmoothingKindViewModel.Value;

        /// <summary>
        /// Kind of contour smoothing to apply.
        /// </summary>
        public ContourSmoothingKind ContourSmoothingKind
        {
            get { return this.contourSmoothingKind; }
            set
            {
                this.contourSmoothingKind = value;
                this.RaisePropertyChangedEvent("ContourSmoothingKind");
                if (this.contourSmoothingKindViewModel.IsValueCreated)
                {
                    this.contourSmoothingKindViewModel.Value.Value = this.contourSmoothingKind;
                }
            }
        }

        /// <summary>
        /// Minimum number of points per contour.
        /// </summary>
        public int MinNumberOfContourPoints
        {
            get 
            {
                return this.minNumberOfContourPoints; 
            }

            set
            {
                if (!object.Equals(value, this.minNumberOfContourPoints))
                {
                    this.minNumberOfContourPoints = value;
                    this.RaisePropertyChangedEvent("MinNumberOfContourPoints");
                }
            }
        }

        /// <summary>
        /// True: apply minimum length of contour polyline edges.
        /// </summary>
        public bool ApplyMinContourEdgeLength
        {
            get 
            { 
                return this.applyMinContourEdgeLength;
            }

            set
            {
                if (!object.Equals(value, this.applyMinContourEdgeLength))
                {
                    this.applyMinContourEdgeLength = value;
                    this.RaisePropertyChangedEvent("ApplyMinContourEdgeLength");
                }
            }
        }

        /// <summary>
        /// Minimum edge length of contour polylines.
        /// </summary>
        public double MinContourEdgeLength
        {
            get
            {
                return this.minContourEdgeLength;
            }

            set
            {
                if (!object.Equals(value, this.minContourEdgeLength))
                {
                    this.minContourEdgeLength = value;
                    this.RaisePropertyChangedEvent("MinContourEdgeLength");
                }
            }
        }

        /// <summary>
        /// Maximum edge length of contour polylines (used for smoothing).
        /// </summary>
        public double MaxContourEdgeLength
        {
            get 
            {
                return this.maxContourEdgeLength; 
            }

            set
            {
                if (!object.Equals(value, this.maxContourEdgeLength))
                {
                    this.maxContourEdgeLength = value;
                    this.RaisePropertyChangedEvent("MaxContourEdgeLength");
                }
            }
        }

        /// <summary>
        /// The smoothing intensity. have a look at <see cref="ContourSmoothingIntensityKind"/>
        /// for a list of supported values (>= 0).
        /// </summary>
        public int ContourSmoothingIntensity 
        {
            get { return this.contourSmoothingIntensity; }
            set
            {
                IntegerWrapConstraint.Ensure(ref value, 0, 20);
                if (!object.Equals(value, this.contourSmoothingIntensity))
                {
                    contourSmoothingIntensity = value;
                    contourSmoothingIntensityKind = null;
                    RaisePropertyChangedEvent("ContourSmoothingIntensity");
                }
            }
        }

        #endregion

        /// <summary>
        /// The ColorSchema of the Surface.
        /// </summary>
        public Dom.Features.SurfaceColorSchema ColorSchema
        {
            get
            {
                return colorSchema;
            }

            set
            {
                if (!Object.Equals(value, this.colorSchema))
                {
                    this.colorSchema = value;
                    this.RaisePropertyChangedEvent("ColorSchema");
                }
            }
        }

        /// <summary>
        /// The MVSProcessing Result of the Surface.
        /// </summary>
        public IMvsProcessingSurfaceResult MvsProcessingResult
        {
            get
            {
                return mvsProcessingResult;
            }

            set
            {
                if (this.mvsProcessingResult != value)
                {
                    this.mvsProcessingResult = value;
                    this.RaisePropertyChangedEvent(Resources.RP_MvsResultChanged);
                }
            }
        }

        public bool Equals(ISurface other)
        {
            return SurfaceMetadata.AreEqual(this, other);
        }

        private void UpdateSurfaceKind(object sender, PropertyChangedEventArgs e)
        {
            this.surfaceKind = (SurfaceKind)this.surfaceKindViewModel.Value.Value;

            this.RaisePropertyChangedEvent("SurfaceKind");
        }

        private EnumViewModel CreateSurfaceKindViewModel()
        {
            var viewModel = new EnumViewModel(typeof(SurfaceKind), this.surfaceKind);
            viewModel.PropertyChanged += this.UpdateSurfaceKind;
            return viewModel;
        }

        private void UpdateMeshingMethod(object sender, PropertyChangedEventArgs e)
        {
            this.meshingMethod = (MeshingMethod)this.meshingMethodViewModel.Value.Value;

            this.RaisePropertyChangedEvent("MeshingMethod");
        }

        private EnumViewModel CreateMeshingMethodViewModel()
        {
            var viewModel = new EnumViewModel(typeof(MeshingMethod), this.meshingMethod);
            viewModel.PropertyChanged += this.UpdateMeshingMethod;
            return viewModel;
        }

        private void UpdateNormalCalculationMethod(object sender, PropertyChangedEventArgs e)
        {
            this.normalCalculationMethod = (MeshNormalCalculationMethod)this.normalCalculationMethodViewModel.Value.Value;

            this.RaisePropertyChangedEvent("NormalCalculationMethod");
        }

        private EnumViewModel CreateNormalCalculationMethodViewModel()
        {
            var viewModel = new EnumViewModel(typeof(MeshNormalCalculationMethod), this.normalCalculationMethod);
            viewModel.PropertyChanged += this.UpdateNormalCalculationMethod;
            return viewModel;
        }

        private void UpdateContourSmoothingKind(object sender, PropertyChangedEventArgs e)
        {
            this.contourSmoothingKind = (ContourSmoothingKind)this.contourSmoothingKindViewModel.Value.Value;

            this.RaisePropertyChangedEvent("ContourSmoothingKind");
        }

        private EnumViewModel CreateContourSmoothingKindViewModel()
        {
            var viewModel = new EnumViewModel(typeof(ContourSmoothingKind), this.contourSmoothingKind);
            viewModel.PropertyChanged += this.UpdateContourSmoothingKind;
            return viewModel;
        }

        /// <summary>
        /// ContourSmoothingIntensity view model.
        /// </summary>
        Lazy<EnumViewModel> contourSmoothingIntensityKindViewModel;
        private HashSet<string> existingSurfaceNames;

        /// <summary>
        /// Color by major layer.
        /// </summary>
        private Color majorContourColorByLayer;

        /// <summary>
        /// Color by major layer.
        /// </summary>
        private object majorContourColorSource;
        
        /// <summary>
        /// Line style by major layer.
        /// </summary>
        private int majorContourLineStyleByLayer;
        
        /// <summary>
        /// Line style by major layer.
        /// </summary>
        private object majorContourLineStyleSource;
        
        /// <summary>
        /// Thickness by major layer.
        /// </summary>
        private int majorContourThicknessByLayer;

        /// <summary>
        /// Thickness by major layer.
        /// </summary>
        private object majorContourThicknessSource;

        /// <summary>
        /// Color by minor layer.
        /// </summary>
        private Color minorContourColorByLayer;

        /// <summary>
        /// Color by minor layer.
        /// </summary>
        private object minorContourColorSource;

        /// <summary>
        /// Line style by minor layer.
        /// </summary>
        private int minorContourLineStyleByLayer;

        /// <summary>
        /// Line style by minor layer.
        /// </summary>
        private object minorContourLineStyleSource;

        /// <summary>
        /// Thickness by minor layer.
        /// </summary>
        private int minorContourThicknessByLayer;

        /// <summary>
        /// Thickness by minor layer.
        /// </summary>
        private object minorContourThicknessSource;

        /// <summary>
        /// Selected major color.
        /// </summary>
        private Color selectedMajorContourColor;

        /// <summary>
        /// Selected major line style.
        /// </summary>
        private int selectedMajorContourLineStyle;

        /// <summary>
        /// Selected major thickness.
        /// </summary>
        private int selectedMajorContourThickness;

        /// <summary>
        /// Selected minor color.
        /// </summary>
        private Color selectedMinorContourColor;

        /// <summary>
        /// Selected minor line style.
        /// </summary>
        private int selectedMinorContourLineStyle;

        /// <summary>
        /// Selected minor thickness.
        /// </summary>
        private int selectedMinorContourThickness;

        /// <summary>
        /// The surface color mode.
        /// </summary>
        private Dom.Features.SurfaceColorMode? surfaceColorMode;

        /// <summary>
        /// Enum viewmodel for table combobox
        /// </summary>
        Lazy<EnumViewModel> surfaceColorModeViewModel;

        /// <summary>
        /// Cached copy of the unconstrained mesh.
        /// </summary>
        private IUnconstrainedMesh unconstrainedMesh;

        /// <summary>
        /// Enum viewmodel for surfacekind combobox.
        /// </summary>
        Lazy<EnumViewModel> surfaceKindViewModel;

        /// <summary>
        /// The surface kind.
        /// </summary>
        SurfaceKind surfaceKind;

        /// <summary>
        /// Boundaries.
        /// </summary>
        List<Sprout.Dom.Features.IBoundary> boundaries;

        /// <summary>
        /// Breaklines.
        /// </summary>
        List<Sprout.Dom.Features.IBreakline> breaklines;

        /// <summary>
        /// Contours.
        /// </summary>
        List<Sprout.Dom.Features.IContour> contours;

        /// <summary>
        /// Surface references.
        /// </summary>
        List<Sprout.Dom.Features.ISurfaceReference> references;

        /// <summary>
        /// The minimum triangle size.
        /// </summary>
        private double minTriangleSize;

        /// <summary>
        /// The maximum triangle size.
        /// </summary>
        private double maxTriangleSize;

        Lazy<EnumViewModel> meshingMethodViewModel;

        /// <summary>
        /// The mesh method.
        /// </summary>
        private MeshingMethod meshingMethod;

        Lazy<EnumViewModel> normalCalculationMethodViewModel;
        
        /// <summary>
        /// Normal calculation method.
        /// </summary>
        private Alrinor.Sprout.Geometry.Contracts.MeshNormalCalculationMethod normalCalculationMethod;

        /// <summary>
        /// Minor contour interval.
        /// </summary>
        private double minorContourInterval;

        /// <summary>
        /// Major contour frequency.
        /// </summary>
        private int majorContourFrequency;

        Lazy<EnumViewModel> contourSmoothingKindViewModel;

        /// <summary>
        /// Contour smoothing kind.
        /// </summary>
        private ContourSmoothingKind contourSmoothingKind;
        private ContourSmoothingIntensityKind? contourSmoothingIntensityKind;

        /// <summary>
        /// Minimum number of points per contour.
        /// </summary>
        private int minNumberOfContourPoints;

        /// <summary>
        /// True to apply minimum length for the contour polylines edges.
        /// </summary>
        private bool applyMinContourEdgeLength;

        /// <summary>
        /// Minimum edge length of the contour polylines.
        /// </summary>
        private double minContourEdgeLength;

        /// <summary>
        /// Maximum edge length of the contour polylines (used for smoothing).
        /// </summary>
        private double maxContourEdgeLength;

        /// <summary>
        /// Smoothing intensity as integer. should be one of <c>ContourSmoothingIntensityKind</c>.
        /// </summary>
        private int contourSmoothingIntensity;

        /// <summary>
        /// The ColorSchema of the <see cref="Surface"/>.
        /// </summary>
        private Dom.Features.SurfaceColorSchema colorSchema;

        private IMvsProcessingSurfaceResult mvsProcessingResult;
    }
}
