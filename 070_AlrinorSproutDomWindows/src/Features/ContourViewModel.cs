using System;
using Alrinor.Sprout.ComponentModel.ViewModels;
using Alrinor.Sprout.Dom.Coding;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Windows;

namespace Alrinor.Sprout.Dom.Windows.Features
{
    [System.CodeDom.Compiler.GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataType(typeof(ContourMetadata))]
    public class ContourViewModel : SproutDomainViewModel, IContour, IFeature, IGroupable, IEquatable<IGroupable>, IEquatable<IFeature>, IEquatable<IContour>
    {
        private Lazy<EnumViewModel> contourKindViewModel;

        private Lazy<EnumViewModel> layerSourceViewModel;

        private readonly System.Collections.Generic.Dictionary<ContourKind, ContourStyleViewModel> contourStyles;

        public ContourViewModel(Contour boxedObject)
            : this()
        {
            if (boxedObject == null)
            {
                throw new ArgumentNullException(nameof(boxedObject));
            }
            this.BoxedObject = boxedObject;
        }

        public EnumViewModel ContourKindViewModel => this.contourKindViewModel.Value;

        private void UpdateContourKind(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            this.contourKind = (ContourKind)this.contourKindViewModel.Value.Value;
            this.RaisePropertyChangedEvent(nameof(this.ContourKind));
        }

        private EnumViewModel CreateContourKindViewModel()
        {
            var viewModel = new EnumViewModel(typeof(ContourKind), this.contourKind);
            viewModel.PropertyChanged += this.UpdateContourKind;
            return viewModel;
        }
        
        private ContourKind contourKind;

        /// <summary>
        /// Gets or sets whether this contour is a constrained or unconstrained.
        /// </summary>
        public ContourKind ContourKind
        {
            get => this.contourKind;
            set
            {
                this.contourKind = value;

                this.RaisePropertyChangedEvent(nameof(this.ContourKind));

                if (this.contourKindViewModel.IsValueCreated)
                {
                    this.contourKindViewModel.Value.Value = this.contourKind;
                }
            }
        }

        private DateTime dateTime;

        /// <summary>
        /// Gets or sets the time at which this contour line was measured.
        /// </summary>
        public DateTime DateTime
        {
            get => this.dateTime;
            set
            {
                if (Equals(value, this.dateTime))
                {
                    return;
                }

                this.dateTime = value;
                this.RaisePropertyChangedEvent(nameof(this.DateTime));
            }
        }

        private Double level;

        /// <summary>
        /// Gets or sets the surface level of this contour.
        /// </summary>
        public Double Level
        {
            get => this.level;
            set
            {
                if (Equals(value, this.level))
                {
                    return;
                }

                this.level = value;
                this.RaisePropertyChangedEvent(nameof(this.Level));
            }
        }

        private System.Collections.Generic.List<ICurve> contourLines;

        /// <summary>
        /// Gets the collection of contour lines this contour contains.
        /// </summary>
        public System.Collections.Generic.List<ICurve> ContourLines
        {
            get => this.contourLines;
            private set
            {
                if (Equals(value, this.contourLines))
                {
                    return;
                }

                this.contourLines = value;
                this.RaisePropertyChangedEvent(nameof(this.ContourLines));
            }
        }

        private IFeatureStylePicker stylePicker;

        /// <summary> 
        /// Gets or sets an assigned style picker which will apply an IFeatureStyle
        /// to this contour.
        /// </summary>
        public IFeatureStylePicker StylePicker
        {
            get => this.stylePicker;
            set
            {
                if (ReferenceEquals(value, this.stylePicker))
                {
                    return;
                }

                this.stylePicker = value;
                this.RaisePropertyChangedEvent(nameof(this.StylePicker));
            }
        }

        private IFeatureStyle style;

        /// <summary> 
        /// Gets the currently applied style to this contour.
        /// </summary>
        public IFeatureStyle Style
        {
            get => this.style;
            set
            {
                if (ReferenceEquals(value, this.style))
                {
                    return;
                }

                this.style = value;
                this.RaisePropertyChangedEvent(nameof(this.Style));
            }
        }

        private ILayer layer;

        /// <summary>
        /// Gets or sets the layer to which this contour belongs.
        /// </summary>
        public ILayer Layer
        {
            get => this.layer;
            set
            {
                if (ReferenceEquals(value, this.layer))
                {
                    return;
                }

                this.layer = value;
                this.RaisePropertyChangedEvent(nameof(this.Layer));
            }
        }

        private EnumViewModel CreateLayerSourceViewModel()
        {
            var viewModel = new EnumViewModel(typeof(LayerSource), this.layerSource);
            viewModel.PropertyChanged += this.UpdateLayerSource;
            return viewModel;
        }

        private void UpdateLayerSource(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            this.layerSource = (LayerSource)this.layerSourceViewModel.Value.Value;
            this.RaisePropertyChangedEvent(nameof(this.LayerSource));
        }

        public EnumViewModel LayerSourceViewModel => this.layerSourceViewModel.Value;

        private LayerSource layerSource;

        /// <summary>
        /// Gets or sets the place the associated layer came from.
        /// </summary>
        public LayerSource LayerSource
        {
            get => this.layerSource;
            set
            {
                this.layerSource = value;
                this.RaisePropertyChangedEvent(nameof(this.LayerSource));

                if (this.layerSourceViewModel.IsValueCreated)
                {
                    this.layerSourceViewModel.Value.Value = this.layerSource;
                }
            }
        }

        public int ContourLinesCount => this.ContourLines.Count;

        public System.Collections.Generic.Dictionary<ContourKind, ContourStyleViewModel> ContourStyles => this.contourStyles;

        public bool Equals(IContour other)
        {
            return ContourMetadata.AreEqual(this, other);
        }

        /// <summary>
        /// Gets or sets a unique identifier for the boxed object.
        /// </summary>
        public string Id
        {
            get => (this.BoxedObject as Identifyable)?.Id;
            protected set { }
        }
        
        // HACK: Adding protected default constructor to satisfy Caliburn
        protected ContourViewModel()
        {
            this.contourKindViewModel = new Lazy<EnumViewModel>(this.CreateContourKindViewModel);
            this.layerSourceViewModel = new Lazy<EnumViewModel>(this.CreateLayerSourceViewModel);
            this.contourStyles = new System.Collections.Generic.Dictionary<ContourKind, ContourStyleViewModel>();
            this.contourLines = new System.Collections.Generic.List<ICurve>();
        }
        
        #region IFeature Implementation
        
        System.Collections.Generic.List<ICodeInstance> IFeature.CodeInstances
        {
            get => null;
            set { }
        }

        ICoordinateReferenceSystem IFeature.CRS
        {
            get => CoordinateReferenceSystem.LocalGrid;
            set { }
        }

        string IFeature.FeatureId
        {
            get => null;
            set { }
        }

        IShape IFeature.Shape
        {
            get => null;
            set { }
        }
        
        public bool Equals(IFeature other)
        {
            return FeatureMetadata.AreEqual(this, other);
        }

        #endregion
        
        #region IGroupable Implementation
        
        IDataSource IGroupable.DataSource
        {
            get => null;
            set { }
        }

        bool IEquatable<IGroupable>.Equals(IGroupable other)
        {
            return ReferenceEquals(this, other);
        }
        #endregion
    }
}
