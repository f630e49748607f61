/*
 * Holds the backing fields for a feature view model and the change-notifying properties for its
 * identity, geometry, coordinate system, style, coding, layer and layer source. Each setter stores
 * the new value and raises a property-changed event. Most setters first check that the value
 * differs, by Equals or, for CRS, StylePicker, Style and Layer, by reference; the LayerSource
 * setter does not check. LayerSource is kept in step with a lazily created EnumViewModel in both
 * directions: the setter pushes into the view model once it exists, and changes in the view model
 * flow back through UpdateLayerSource. The constructor creates the point, layer and image lists
 * and a boxed default coordinate system, so these start non-null.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Caliburn.Micro;
using Alrinor.Sprout.ComponentModel.ViewModels;
using Alrinor.Sprout.Dom.Coding;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geomatics.Contracts;
using Alrinor.Sprout.Model.Windows;
using Color = Alrinor.Sprout.Media.Color;

namespace Alrinor.Sprout.Dom.Windows.Features
{
    public partial class FeatureEntityViewModel
    {
        #region Constructors & Fields

        /// <summary>
        /// Created once in the constructor and never reassigned, so anything bound to Layers keeps
        /// the same instance.
        /// </summary>
        readonly BindableCollection<object> layers;

        /// <summary>
        /// Same rule as layers: one instance for the object's lifetime, exposed through Points and
        /// read by GetPointAt.
        /// </summary>
        readonly BindableCollection<object> points;

        protected FeatureEntityViewModel()
        {
            this.images = new List<Alrinor.Sprout.Dom.Imaging.IImage>();
            this.points = new BindableCollection<object>();
            this.layers = new BindableCollection<object>();
            // CRS starts as a fresh CoordinateReferenceSystem boxed with this view model's
            // BoxingContext, so it is non-null before anything sets it.
            this.cRS = (ICoordinateReferenceSystem)SproutDomainViewModel.Box(new CoordinateReferenceSystem(), this.BoxingContext);
            // The EnumViewModel is not built here; CreateLayerSourceViewModel runs on the first
            // read of LayerSourceViewModel and picks up whatever layerSource holds at that moment.
            this.layerSourceViewModel = new Lazy<EnumViewModel>(this.CreateLayerSourceViewModel);
        }

        #endregion

        DateTime dateTime;
        string featureId;
        IShape shape;
        ICoordinateReferenceSystem cRS;
        IFeatureStylePicker stylePicker;
        IFeatureStyle style;
        List<ICodeInstance> codeInstances;
        ILayer layer;
        Lazy<EnumViewModel> layerSourceViewModel;
        LayerSource layerSource;
        IList<object> availableCodes;
        int byCodeLineStyle;
        string byCodeLineStyleName;
        Color byCodeShadingColor;
        Color byCodeStrokeColor;
        int byCodeThickness;
        int byLayerLineStyle;
        string byLayerLineStyleName;
        Color byLayerShadingColor;
        Color byLayerStrokeColor;
        int byLayerThickness;
        string codeAttributeSummary;
        CodeInfo codeInfo;
        object currentPoint;
        /// <summary>
        /// HasCode compares SelectedCode against this object by reference, so it must be the same
        /// instance that is placed among the selectable codes.
        /// </summary>
        object noCodeObject;
        IList<IImage> images;
        bool isLineStyleByCode;
        bool isLineStyleByLayer;
        bool isStrokeColorByCode;
        bool isStrokeColorByLayer;
        bool isThicknessByCode;
        bool isThicknessByLayer;
        object lineStyleValueSource;
        object selectedCode;
        IImage selectedImage;
        object selectedLayer;
        int selectedLineStyle;
        string selectedLineStyleName;
        int selectedPointIndex;
        Color selectedShadingColor;
        Color selectedStrokeColor;
        int selectedThickness;
        object shadingColorValueSource;
        object strokeColorValueSource;
        object thicknessValueSource;

        /// <inheritdoc />
        public DateTime DateTime
        {
            get
            {
                return this.dateTime;
            }
            set
            {
                if (!Equals(value, this.dateTime))
                {
                    this.dateTime = value;
                    this.RaisePropertyChangedEvent("DateTime");
                }
            }
        }

        /// <inheritdoc />
        public string FeatureId
        {
            get
            {
                return this.featureId;
            }
            set
            {
                if (!Equals(value, this.featureId))
                {
                    this.featureId = value;
                    this.RaisePropertyChangedEvent("FeatureId");
                }
            }
        }

        /// <inheritdoc />
        public virtual IShape Shape
        {
            get
            {
                return this.shape;
            }
            set
            {
                if (!Equals(value, this.shape))
                {
                    this.shape = value;
                    this.RaisePropertyChangedEvent("Shape");
                }
            }
        }


        /// <inheritdoc />
        public ICoordinateReferenceSystem CRS
        {
            get
            {
                return this.cRS;
            }
            set
            {
                // Reference comparison: assigning a distinct but equal coordinate system still
                // stores it and raises CRS.
                if (!ReferenceEquals(value, this.cRS))
                {
                    this.cRS = value;
                    this.RaisePropertyChangedEvent("CRS");
                }
            }
        }

        public IFeatureStylePicker StylePicker
        {
            get
            {
                return this.stylePicker;
            }
            set
            {
                if (!ReferenceEquals(value, this.stylePicker))
                {
                    this.stylePicker = value;
                    this.RaisePropertyChangedEvent("StylePicker");
                }
            }
        }

        public IFeatureStyle Style
        {
            get
            {
                return this.style;
            }
            set
            {
                if (!ReferenceEquals(value, this.style))
                {
                    this.style = value;
                    this.RaisePropertyChangedEvent("Style");
                }
            }
        }

        /// <summary>
        /// Gets or sets the codeInstances.
        /// </summary>
        public List<ICodeInstance> CodeInstances
        {
            get { return this.codeInstances; }
            set
            {
                // List<T> does not override Equals, so this is a reference check: assigning a new
                // list with the same items raises the event, while changing the current list in
                // place raises nothing.
                if (!Equals(value, this.codeInstances))
                {
                    this.codeInstances = value;
                    this.RaisePropertyChangedEvent("CodeInstances");
                }
            }
        }

        /// <inheritdoc />
        public ILayer Layer
        {
            get { return this.layer; }
            set
            {
                if (!ReferenceEquals(value, this.layer))
                {
                    this.layer = value;
                    this.RaisePropertyChangedEvent("Layer");
                }
            }
        }

        public EnumViewModel LayerSourceViewModel
        {
            get
            {
                // Reading this the first time builds the view model and subscribes
                // UpdateLayerSource to it.
                return this.layerSourceViewModel.Value;
            }
        }

        public LayerSource LayerSource
        {
            get
            {
                return this.layerSource;
            }
            set
            {
                // No equality check here, so every assignment raises LayerSource, even with the
                // current value.
                this.layerSource = value;
                this.RaisePropertyChangedEvent("LayerSource");
                // Before the view model exists there is nothing to update; the lazy factory later
                // seeds it from the layerSource field instead.
                if (this.layerSourceViewModel.IsValueCreated)
                {
                    this.layerSourceViewModel.Value.Value = this.layerSource;
                }
            }
        }

        #region Public Methods and Operators

        /// <inheritdoc />
        public bool Equals(IFeature other)
        {
            // Equality is decided entirely by FeatureMetadata.AreEqual with this object and the
            // other feature.
            return FeatureMetadata.AreEqual(this, other);
        }

        #endregion

        #region Methods

        /// <summary>
        /// Runs for every PropertyChanged of the view model, whatever e.PropertyName is, and casts
        /// its Value back to LayerSource. It writes the field rather than the property, so the
        /// value is not pushed back into the view model.
        /// </summary>
        void UpdateLayerSource(object sender, PropertyChangedEventArgs e)
        {
            this.layerSource = (LayerSource)this.layerSourceViewModel.Value.Value;
            this.RaisePropertyChangedEvent("LayerSource");
        }

        EnumViewModel CreateLayerSourceViewModel()
        {
            // Seeded with the current field, e.g. a LayerSource assigned before the first read of
            // LayerSourceViewModel.
            EnumViewModel viewModel =
                new EnumViewModel(typeof(LayerSource), this.layerSource);
            // Without this subscription, choices made in the view model would never reach
            // LayerSource.
            viewModel.PropertyChanged += this.UpdateLayerSource;
            return viewModel;
        }

        #endregion
    }
}
