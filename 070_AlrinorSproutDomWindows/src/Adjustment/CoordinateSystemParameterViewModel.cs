using Caliburn.Micro;
using Alrinor.Sprout.ComponentModel.ViewModels;
using Alrinor.Sprout.Dom.Adjustment;
using Alrinor.Sprout.Dom.CoordinateSystems;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Constraints;
using Alrinor.Sprout.Model.Windows;
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.CodeDom.Compiler;

namespace Alrinor.Sprout.Dom.Windows.Adjustment
{
    using System;
    using System.ComponentModel;
    using Alrinor.Sprout.Geometry;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.ComponentModel.ViewModels;
    using Caliburn.Micro;
    using Alrinor.Sprout.Model.Windows;

    /// <summary><para> Represents a view model of parameter describing the transformation for a geodetic coordinate system.</para></summary>
    [GeneratedCodeAttribute("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataType(typeof (CoordinateSystemParameterMetadata))]
    public class CoordinateSystemParameterViewModel : SproutDomainViewModel, ICoordinateSystemParameter
    {
        private ICoordinateReferenceSystem cRS;
        private IEllipsoid localEllipsoid;
        private double shiftX;
        private ParameterUsage shiftXUsage;
        private double shiftY;
        private ParameterUsage shiftYUsage;
        private double shiftZ;
        private ParameterUsage shiftZUsage;
        private double rotationX;
        private ParameterUsage rotationXUsage;
        private double rotationY;
        private ParameterUsage rotationYUsage;
        private double rotationZ;
        private ParameterUsage rotationZUsage;
        private double scaleFactor;
        private ParameterUsage scaleFactorUsage;

        /// <summary>
        /// Initializes a new instance of the <see cref="CoordinateSystemParameterViewModel"/> class.
        /// </summary>
        public CoordinateSystemParameterViewModel( CoordinateSystemParameter boxedObject ) : this( )
        {
            if ( boxedObject == null )
                throw new ArgumentNullException(@"The parameter should have a valid CoordinateSystemParameter DomainObject");

            this.BoxedObject = boxedObject;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CoordinateSystemParameterViewModel"/> class.
        /// </summary>
        protected CoordinateSystemParameterViewModel ( ) : base( )
        {
            this.cRS = CoordinateReferenceSystem.LocalGrid;
            this.shiftX = double.NaN;
            this.shiftY = double.NaN;
            this.shiftZ = double.NaN;
            this.rotationX = double.NaN;
            this.rotationY = double.NaN;
            this.rotationZ = double.NaN;
            this.scaleFactor = double.NaN;

            this.shiftXUsageViewModel = new Lazy<EnumViewModel>(CreateShiftXUsageViewModel);
            this.shiftYUsageViewModel = new Lazy<EnumViewModel>(CreateShiftYUsageViewModel);
            this.shiftZUsageViewModel = new Lazy<EnumViewModel>(CreateShiftZUsageViewModel);
            this.rotationXUsageViewModel = new Lazy<EnumViewModel>(CreateRotationXUsageViewModel);
            this.rotationYUsageViewModel = new Lazy<EnumViewModel>(CreateRotationYUsageViewModel);
            this.rotationZUsageViewModel = new Lazy<EnumViewModel>(CreateRotationZUsageViewModel);
            this.scaleFactorUsageViewModel = new Lazy<EnumViewModel>(CreateScaleFactorUsageViewModel);
        }
        /// <summary>
        /// Gets or sets the ICoordinateReferenceSystem value.
        /// </summary>
        public ICoordinateReferenceSystem CRS 
        {
            get
            {
                return this.cRS;
            }

            set
            {  
                if (value != this.cRS)
                {
                    this.cRS = value;
                    RaisePropertyChangedEvent("CRS");
                }
            }
        }

        /// <summary>
        /// Gets or sets the local IEllipsoid.
        /// </summary>
        public IEllipsoid LocalEllipsoid 
        {
            get
            {
                return this.localEllipsoid;
            }

            set
            {  
                if (value != this.localEllipsoid)
                {
                    this.localEllipsoid = value;
                    RaisePropertyChangedEvent("LocalEllipsoid");
                }
            }
        }

        /// <summary>
        /// Gets or sets the shiftX value.
        /// </summary>
        public double ShiftX 
        {
            get
            {
                return this.shiftX;
            }

            set
            {  
                if (value.Equals(this.shiftX))
                    return;

                this.shiftX = value;
                this.RaisePropertyChangedEvent("ShiftX");
            }
        }
        private System.Lazy<EnumViewModel> shiftXUsageViewModel;

        /// <summary>
        /// Gets the EnumViewModel wrapping the ParameterUsage value.
        /// </summary>
        public EnumViewModel ShiftXUsageViewModel
        {
            get
            {
                return this.shiftXUsageViewModel.Value;
            }
        }

        /// <summary>
        /// Gets or sets the shiftXUsage value.
        /// </summary>
        public ParameterUsage ShiftXUsage 
        {
            get
            {
                return this.shiftXUsage;
            }

            set
            {
                this.shiftXUsage = value;
                this.RaisePropertyChangedEvent("ShiftXUsage");

                if ( shiftXUsageViewModel.IsValueCreated )
                    shiftXUsageViewModel.Value.Value = this.shiftXUsage;
            }
        }

        /// <summary>
        /// Gets or sets the shiftY value.
        /// </summary>
        public double ShiftY 
        {
            get
            {
                return this.shiftY;
            }

            set
            {  
                if (value.Equals(this.shiftY))
                    return;

                this.shiftY = value;
                this.RaisePropertyChangedEvent("ShiftY");
            }
        }
        private System.Lazy<EnumViewModel> shiftYUsageViewModel;

        /// <summary>
        /// Gets the EnumViewModel wrapping the ParameterUsage value.
        /// </summary>
        public EnumViewModel ShiftYUsageViewModel
        {
            get
            {
                return this.shiftYUsageViewModel.Value;
            }
        }

        /// <summary>
        /// Gets or sets the shiftYUsage value.
        /// </summary>
        public ParameterUsage ShiftYUsage 
        {
            get
            {
                return this.shiftYUsage;
            }

            set
            {  
                this.shiftYUsage = value;
                this.RaisePropertyChangedEvent("ShiftYUsage");

                if(this.shiftYUsageViewModel.IsValueCreated)
                    this.shiftYUsageViewModel.Value.Value = this.shiftYUsage;
            }
        }

        /// <summary>
        /// Gets or sets the shiftZ value.
        /// </summary>
        public double ShiftZ 
        {
            get
            {
                return this.shiftZ;
            }

            set
            {  
                if (value.Equals(this.shiftZ))
                    return;

                this.shiftZ = value;
                this.RaisePropertyChangedEvent("ShiftZ");
            }
        }
        private System.Lazy<EnumViewModel> shiftZUsageViewModel;

        /// <summary>
        /// Gets the EnumViewModel wrapping the ParameterUsage value.
        /// </summary>
        public EnumViewModel ShiftZUsageViewModel
        {
            get
            {
                return this.shiftZUsageViewModel.Value;
            }
        }

        /// <summary>
        /// Gets or sets the shiftZUsage value.
        /// </summary>
        public ParameterUsage ShiftZUsage 
        {
            get
            {
                return this.shiftZUsage;
            }

            set
            {
                this.shiftZUsage = value;
                this.RaisePropertyChangedEvent("ShiftZUsage");

                if (this.shiftZUsageViewModel.IsValueCreated)
                    this.shiftZUsageViewModel.Value.Value = this.shiftZUsage;
            }
        }

        /// <summary>
        /// Gets or sets the rotationX value.
        /// </summary>
        public double RotationX 
        {
            get
            {
                return this.rotationX;
            }

            set
            {
                var wcRotationX = value;
                DoubleWrapConstraint.Ensure ( ref wcRotationX, -System.Math.PI*2.0, System.Math.PI*2.0 );
                if (wcRotationX.Equals(this.rotationX))
                    return;

                this.rotationX = wcRotationX;
                this.RaisePropertyChangedEvent("RotationX");
            }
        }
        private System.Lazy<EnumViewModel> rotationXUsageViewModel;

        /// <summary>
        /// Gets the EnumViewModel wrapping the ParameterUsage value.
        /// </summary>
        public EnumViewModel RotationXUsageViewModel
        {
            get
            {
                return this.rotationXUsageViewModel.Value;
            }
        }

        /// <summary>
        /// Gets or sets the rotationXUsage value.
        /// </summary>
        public ParameterUsage RotationXUsage 
        {
            get
            {
                return this.rotationXUsage;
            }

            set
            {  
                this.rotationXUsage = value;
                this.RaisePropertyChangedEvent("RotationXUsage");

                if(this.rotationXUsageViewModel.IsValueCreated)
                    this.rotationXUsageViewModel.Value.Value = this.rotationXUsage;
            }
        }

        /// <summary>
        /// Gets or sets the rotationY value.
        /// </summary>
        public double RotationY 
        {
            get
            {
                return this.rotationY;
            }

            set
            {
                var wcRotationY = value;
                DoubleWrapConstraint.Ensure ( ref wcRotationY, -System.Math.PI*2.0, System.Math.PI*2.0 );
                if (wcRotationY.Equals(this.rotationY))
                    return;

                this.rotationY = wcRotationY;
                this.RaisePropertyChangedEvent("RotationY");
            }
        }
        private System.Lazy<EnumViewModel> rotationYUsageViewModel;

        /// <summary>
        /// Gets the EnumViewModel wrapping the ParameterUsage value.
        /// </summary>
        public EnumViewModel RotationYUsageViewModel
        {
            get
            {
                return this.rotationYUsageViewModel.Value;
            }
        }

        /// <summary>
        /// Gets or sets the rotationYUsage value.
        /// </summary>
        public ParameterUsage RotationYUsage 
        {
            get
            {
                return this.rotationYUsage;
            }

            set
            {  
                this.rotationYUsage = value;
                this.RaisePropertyChangedEvent("RotationYUsage");

                if (this.rotationYUsageViewModel.IsValueCreated)
                    this.rotationYUsageViewModel.Value.Value = this.rotationYUsage;
            }
        }

        /// <summary>
        /// Gets or sets the rotationZ value.
        /// </summary>
        public double RotationZ 
        {
            get
            {
                return this.rotationZ;
            }

            set
            {
                var wcRotationZ = value;
                DoubleWrapConstraint.Ensure ( ref wcRotationZ, -System.Math.PI*2.0, System.Math.PI*2.0 );
                if (object.Equals(wcRotationZ, this.rotationZ))
                    return;

                this.rotationZ = wcRotationZ;
                this.RaisePropertyChangedEvent("RotationZ");
            }
        }
        private System.Lazy<EnumViewModel> rotationZUsageViewModel;

        /// <summary>
        /// Gets the EnumViewModel wrapping the ParameterUsage value.
        /// </summary>
        public EnumViewModel RotationZUsageViewModel
        {
            get
            {
                return this.rotationZUsageViewModel.Value;
            }
        }

        /// <summary>
        /// Gets or sets the rotationZUsage value.
        /// </summary>
        public ParameterUsage RotationZUsage 
        {
            get
            {
                return this.rotationZUsage;
            }

            set
            {  
                this.rotationZUsage = value;
                this.RaisePropertyChangedEvent("RotationZUsage");

                if (this.rotationZUsageViewModel.IsValueCreated)
                    this.rotationZUsageViewModel.Value.Value = this.rotationZUsage;
            }
        }

        /// <summary>
        /// Gets or sets the scaleFactor value.
        /// </summary>
        public double ScaleFactor 
        {
            get
            {
                return this.scaleFactor;
            }

            set
            {  
                if (object.Equals(value, this.scaleFactor))
                    return;

                this.scaleFactor = value;
                this.RaisePropertyChangedEvent("ScaleFactor");
            }
        }
        private System.Lazy<EnumViewModel> scaleFactorUsageViewModel;

        /// <summary>
        /// Gets the EnumViewModel wrapping the ParameterUsage value.
        /// </summary>
        public EnumViewModel ScaleFactorUsageViewModel
        {
            get
            {
                return this.scaleFactorUsageViewModel.Value;
            }
        }

        /// <summary>
        /// Gets or sets the scaleFactorUsage value.
        /// </summary>
        public ParameterUsage ScaleFactorUsage 
        {
            get
            {
                return this.scaleFactorUsage;
            }

            set
            {
                this.scaleFactorUsage = value;
                this.RaisePropertyChangedEvent("ScaleFactorUsage");

                if (this.scaleFactorUsageViewModel.IsValueCreated)
                    this.scaleFactorUsageViewModel.Value.Value = this.scaleFactorUsage;
            }
        }

        /// <summary>
        /// Indicates whether the current object is equal to another object of the same type.
        /// </summary>
        public bool Equals( ICoordinateSystemParameter other )
        {
            return CoordinateSystemParameterMetadata.AreEqual( this, other );
        }
        private void UpdateShiftXUsage( object sender, PropertyChangedEventArgs e )
        {
            this.shiftXUsage = (ParameterUsage)shiftXUsageViewModel.Value.Value;
            this.RaisePropertyChangedEvent("ShiftXUsage");
        }

        private EnumViewModel CreateShiftXUsageViewModel()
        {
            var newViewModel = new EnumViewModel(typeof(ParameterUsage), shiftXUsage);
            newViewModel.PropertyChanged += UpdateShiftXUsage;
            return newViewModel;
        }

        private void UpdateShiftYUsage( object sender, PropertyChangedEventArgs e )
        {
            this.shiftYUsage = (ParameterUsage)shiftYUsageViewModel.Value.Value;
            this.RaisePropertyChangedEvent("ShiftYUsage");
        }

        private EnumViewModel CreateShiftYUsageViewModel()
        {
            var newViewModel = new EnumViewModel(typeof(ParameterUsage), shiftYUsage);
            newViewModel.PropertyChanged += UpdateShiftYUsage;
            return newViewModel;
        }

        private void UpdateShiftZUsage( object sender, PropertyChangedEventArgs e )
        {
            this.shiftZUsage = (ParameterUsage)shiftZUsageViewModel.Value.Value;
            this.RaisePropertyChangedEvent("ShiftZUsage");
        }

        private EnumViewModel CreateShiftZUsageViewModel()
        {
            var newViewModel = new EnumViewModel(typeof(ParameterUsage), shiftZUsage);
            newViewModel.PropertyChanged += UpdateShiftZUsage;
            return newViewModel;
        }

        private void UpdateRotationXUsage( object sender, PropertyChangedEventArgs e )
        {
            this.rotationXUsage = (ParameterUsage)rotationXUsageViewModel.Value.Value;
            this.RaisePropertyChangedEvent("RotationXUsage");
        }

        private EnumViewModel CreateRotationXUsageViewModel()
        {
            var newViewModel = new EnumViewModel(typeof(ParameterUsage), rotationXUsage);
            newViewModel.PropertyChanged += UpdateRotationXUsage;
            return newViewModel;
        }

        private void UpdateRotationYUsage( object sender, PropertyChangedEventArgs e )
        {
            this.rotationYUsage = (ParameterUsage)rotationYUsageViewModel.Value.Value;
            this.RaisePropertyChangedEvent("RotationYUsage");
        }

        private EnumViewModel CreateRotationYUsageViewModel()
        {
            var newViewModel = new EnumViewModel(typeof(ParameterUsage), rotationYUsage);
            newViewModel.PropertyChanged += UpdateRotationYUsage;
            return newViewModel;
        }

        private void UpdateRotationZUsage( object sender, PropertyChangedEventArgs e )
        {
            this.rotationZUsage = (ParameterUsage)rotationZUsageViewModel.Value.Value;
            this.RaisePropertyChangedEvent("RotationZUsage");
        }

        private EnumViewModel CreateRotationZUsageViewModel()
        {
            var newViewModel = new EnumViewModel(typeof(ParameterUsage), rotationZUsage);
            newViewModel.PropertyChanged += UpdateRotationZUsage;
            return newViewModel;
        }

        private void UpdateScaleFactorUsage( object sender, PropertyChangedEventArgs e )
        {
            this.scaleFactorUsage = (ParameterUsage)scaleFactorUsageViewModel.Value.Value;
            this.RaisePropertyChangedEvent("ScaleFactorUsage");
        }

        private EnumViewModel CreateScaleFactorUsageViewModel()
        {
            var newViewModel = new EnumViewModel(typeof(ParameterUsage), scaleFactorUsage);
            newViewModel.PropertyChanged += UpdateScaleFactorUsage;
            return newViewModel;
        }
    }
}
