namespace Alrinor.Sprout.Dom.Windows.Features
{
    using Caliburn.Micro;
    using Alrinor.Sprout.Dom.Features;
    using IBoundary = Alrinor.Sprout.Dom.Features.IBoundary;
    using Alrinor.Sprout.ComponentModel.ViewModels;
    using Alrinor.Sprout.Geometry.Contracts;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Model.Windows;
    using System;
    using System.ComponentModel;
    using System.Linq;

    /// <summary>
    /// View model for boundaries.
    /// </summary>
    [MetadataType(typeof(BoundaryMetadata))]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public partial class BoundaryViewModel : SproutDomainViewModel, IBoundary
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="Alrinor.Sprout.Dom.Windows.Features.BoundaryViewModel"/> class.
        /// </summary>
        /// <param name="boxedObject">The boxed object.</param>
        public BoundaryViewModel(Boundary boxedObject)
            : this()
        {
            if (boxedObject == null)
                { throw new ArgumentNullException("boxedObject"); }
            this.BoxedObject = boxedObject;
        }

        /// <summary>
        /// Prevents a default instance of the <see cref="Alrinor.Sprout.Dom.Windows.Features.BoundaryViewModel"/> class from being created.
        /// </summary>
        protected BoundaryViewModel()
            : base()
        {
            this.boundaryKindViewModel = new Lazy<EnumViewModel>(this.CreateBoundaryKindViewModel);
            this.trimKindViewModel = new Lazy<EnumViewModel>(this.CreateTrimKindViewModel);
        }

        private IFeature feature;
        
        /// <summary>
        /// Get or sets the associated <see cref="IFeature"/>.
        /// </summary>
        public IFeature Feature
        {
            get { return this.feature; }
            set
            {
                if (value == this.feature)
                    return;
                this.feature = value;
                this.RaisePropertyChangedEvent("Feature");
            }
        }


        private Lazy<EnumViewModel> boundaryKindViewModel;

        /// <summary>
        /// Gets the view model that wraps a boundary kind.
        /// </summary>
        public EnumViewModel BoundaryKindViewModel
        {
            get { return this.boundaryKindViewModel.Value; }
        }

        private BoundaryKind boundaryKind;
        /// <summary>
        /// Indicates the kind of the boundary.
        /// </summary>
        public BoundaryKind BoundaryKind
        {
            get
            {
                return this.boundaryKind;
            }

            set
            {
                this.boundaryKind = value;
                this.RaisePropertyChangedEvent("BoundaryKind");
                if (this.boundaryKindViewModel.IsValueCreated)
                    this.BoundaryKindViewModel.Value = this.boundaryKind;
            }
        }

        private Lazy<EnumViewModel> trimKindViewModel;

        /// <summary>
        /// Gets the view model that wraps a trim kind.
        /// </summary>
        public EnumViewModel TrimKindViewModel
        {
            get { return this.trimKindViewModel.Value; }
        }

        private BoundaryTrimKind trimKind;
        /// <summary>
        /// Indicates the kind of the trim.
        /// </summary>
        public BoundaryTrimKind TrimKind
        {
            get
            {
                return this.trimKind;
            }

            set
            {
                this.trimKind = value;
                this.RaisePropertyChangedEvent("TrimKind");
                if (this.trimKindViewModel.IsValueCreated)
                    this.TrimKindViewModel.Value = this.trimKind;
            }
        }

        /// <summary>
        /// Indicates whether the current object is equal to another object of the same type.
        /// </summary>
        /// <param name="other">An object to compare with this object.</param>
        /// <returns>true if the current object is equal to the <paramref name="other"/> parameter; otherwise, false.</returns>
        public bool Equals(IBoundary other)
        {
            return BoundaryMetadata.AreEqual(this, other);
        }

        private void UpdateBoundaryKind(object sender, PropertyChangedEventArgs e)
        {
            this.boundaryKind = (BoundaryKind)boundaryKindViewModel.Value.Value;
            this.RaisePropertyChangedEvent("BoundaryKind");
        }

        private EnumViewModel CreateBoundaryKindViewModel()
        {
            var boundaryKindViewModel = new EnumViewModel(typeof(BoundaryKind), this.boundaryKind);
            boundaryKindViewModel.PropertyChanged += this.UpdateBoundaryKind;
            return boundaryKindViewModel;
        }

        private void UpdateTrimKind(object sender, PropertyChangedEventArgs e)
        {
            this.trimKind = (BoundaryTrimKind)trimKindViewModel.Value.Value;
            this.RaisePropertyChangedEvent("TrimKind");
        }

        private EnumViewModel CreateTrimKindViewModel()
        {
            var trimKindViewModel = new EnumViewModel(typeof(BoundaryTrimKind), this.trimKind);
            trimKindViewModel.PropertyChanged += this.UpdateTrimKind;
            return trimKindViewModel;
        }

    }
}
