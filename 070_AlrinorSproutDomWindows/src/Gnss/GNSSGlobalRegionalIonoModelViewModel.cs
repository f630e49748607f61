namespace Alrinor.Sprout.Dom.Windows.Gnss
{
    using System.CodeDom.Compiler;
    using System.ComponentModel;

    using global::Caliburn.Micro;

    using Alrinor.Sprout.ComponentModel;
    using Alrinor.Sprout.ComponentModel.ViewModels;
    using Alrinor.Sprout.ComponentModel.ViewModels;
    using Alrinor.Sprout.Dom.Gnss;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Model.Windows;
    using Alrinor.Sprout.Extensions;
    using Alrinor.Sprout.Geometry;
    using Alrinor.Sprout.Math.Units;
    using Alrinor.Sprout.Utility.Collections;
    using System;
    using System.ComponentModel;
    using System.Collections.Generic;

    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataType(typeof(Alrinor.Sprout.Dom.Gnss.GNSSGlobalRegionalIonoModelMetadata))]
    public partial class GNSSGlobalRegionalIonoModelViewModel : SproutDomainViewModel, Alrinor.Sprout.Dom.Gnss.IGNSSGlobalRegionalIonoModel, Alrinor.Sprout.Model.IMetadataProvider, System.IEquatable<Alrinor.Sprout.Dom.Gnss.IGNSSGlobalRegionalIonoModel>
    { 
        private System.Lazy<EnumViewModel> mappingFunctionViewModel;

        private Alrinor.Sprout.Dom.Gnss.MappingFunction mappingFunction;

        private System.Lazy<EnumViewModel> validAreaViewModel;

        private Alrinor.Sprout.Dom.Gnss.ValidAreaKind validArea;

        private Alrinor.Sprout.Math.Units.GPSTime epoch;

        private System.TimeSpan validity;

        private System.Collections.Generic.List<Alrinor.Sprout.Dom.Gnss.GNSSIonoCoefficient> coefficients;

        private double latitudeGeomagneticPole;

        private double longitudeGeomagneticPole;

        private double minLatitude;

        private double maxLatitude;

        private bool geomagneticFrame;

        private double heightOfSingleLayer;

        private int degree;

        private int order;

        public System.DateTime DateTime
        {
            get
            {
                return Epoch.ToDateTime(System.DateTimeKind.Local);
            }
        }

        protected GNSSGlobalRegionalIonoModelViewModel()
        {
        }

        public GNSSGlobalRegionalIonoModelViewModel(Alrinor.Sprout.Dom.Gnss.GNSSGlobalRegionalIonoModel boxedObject)
            : this()
        {
            if (null == boxedObject)
            {
                throw new System.ArgumentNullException("BoxedObject");
            }

            this.BoxedObject = boxedObject;
        }

        public EnumViewModel MappingFunctionViewModel
        {
            get
            {
                return this.mappingFunctionViewModel.Value;
            }
        }

        public Alrinor.Sprout.Dom.Gnss.MappingFunction MappingFunction
        { 
            get
            {
                return this.mappingFunction;
            }
            set
            {
                this.mappingFunction = value;

                RaisePropertyChangedEvent("MappingFunction");

                if (this.mappingFunctionViewModel.IsValueCreated == true)
                {
                    this.mappingFunctionViewModel.Value.Value = this.mappingFunction;
                }
            }
        }
        
        public EnumViewModel ValidAreaViewModel
        {
            get
            {
                return this.validAreaViewModel.Value;
            }
        }
        
        public Alrinor.Sprout.Dom.Gnss.ValidAreaKind ValidArea
        { 
            get
            {
                return this.validArea;
            }
            set
            {
                this.validArea = value;

                RaisePropertyChangedEvent("ValidArea");

                if (this.validAreaViewModel.IsValueCreated == true)
                {
                    this.validAreaViewModel.Value.Value = this.validArea;
                }
            }
        }
        
        public Alrinor.Sprout.Math.Units.GPSTime Epoch
        { 
            get
            {
                return this.epoch;
            }
            set
            {
                if (!object.Equals(value, this.epoch))
                {
                    this.epoch = value;
                    RaisePropertyChangedEvent("Epoch");
                }
            }
        }

        public System.TimeSpan Validity
        { 
            get
            {
                return this.validity;
            }
            set
            {
                if (!object.Equals(value, this.validity))
                {
                    this.validity = value;
                    RaisePropertyChangedEvent("Validity");
                }
            }
        }

        public System.Collections.Generic.List<Alrinor.Sprout.Dom.Gnss.GNSSIonoCoefficient> Coefficients
        { 
            get
            {
                return this.coefficients;
            }
            set
            {
                if (!object.Equals(value, this.coefficients))
                {
                    this.coefficients = value;
                    RaisePropertyChangedEvent("Coefficients");
                }
            }
        }

        public double LatitudeGeomagneticPole
        { 
            get
            {
                return this.latitudeGeomagneticPole;
            }
            set
            {
                if (!Double.Equals(value, this.latitudeGeomagneticPole))
                {
                    this.latitudeGeomagneticPole = value;
                    RaisePropertyChangedEvent("LatitudeGeomagneticPole");
                }
            }
        }

        public double LongitudeGeomagneticPole
        { 
            get
            {
                return this.longitudeGeomagneticPole;
            }
            set
            {
                if (!Double.Equals(value, this.longitudeGeomagneticPole))
                {
                    this.longitudeGeomagneticPole = value;
                    RaisePropertyChangedEvent("LongitudeGeomagneticPole");
                }
            }
        }

        public double MinLatitude
        { 
            get
            {
                return this.minLatitude;
            }
            set
            {
                if (!Double.Equals(value, this.minLatitude))
                {
                    this.minLatitude = value;
                    RaisePropertyChangedEvent("MinLatitude");
                }
            }
        }

        public double MaxLatitude
        { 
            get
            {
                return this.maxLatitude;
            }
            set
            {
                if (!Double.Equals(value, this.maxLatitude))
                {
                    this.maxLatitude = value;
                    RaisePropertyChangedEvent("MaxLatitude");
                }
            }
        }

        public bool GeomagneticFrame
        { 
            get
            {
                return this.geomagneticFrame;
            }
            set
            {
                if (!object.Equals(value, this.geomagneticFrame))
                {
                    this.geomagneticFrame = value;
                    RaisePropertyChangedEvent("GeomagneticFrame");
                }
            }
        }

        public double HeightOfSingleLayer
        { 
            get
            {
                return this.heightOfSingleLayer;
            }
            set
            {
                if (!object.Equals(value, this.heightOfSingleLayer))
                {
                    this.heightOfSingleLayer = value;
                    RaisePropertyChangedEvent("HeightOfSingleLayer");
                }
            }
        }

        public int Degree
        { 
            get
            {
                return this.degree;
            }
            set
            {
                if (!object.Equals(value, this.degree))
                {
                    this.degree = value;
                    RaisePropertyChangedEvent("Degree");
                }
            }
        }

        public int Order
        { 
            get
            {
                return this.order;
            }
            set
            {
                if (!Int32.Equals(value, this.order))
                {
                    this.order = value;
                    RaisePropertyChangedEvent("Order");
                }
            }
        }

        public bool Equals(Alrinor.Sprout.Dom.Gnss.IGNSSGlobalRegionalIonoModel other)
        {
            return GNSSGlobalRegionalIonoModelMetadata.AreEqual(this, other);
        }

        private void UpdateMappingFunction(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            this.mappingFunction = (Alrinor.Sprout.Dom.Gnss.MappingFunction)this.mappingFunctionViewModel.Value.Value;
            RaisePropertyChangedEvent("MappingFunction");
        }
            
        private EnumViewModel CreateMappingFunctionViewModel()
        {
            var viewModel = new EnumViewModel(typeof(Alrinor.Sprout.Dom.Gnss.MappingFunction), this.mappingFunction);

            viewModel.PropertyChanged += this.UpdateMappingFunction;

            return viewModel;
        }
        
        private void UpdateValidArea(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            this.validArea = (Alrinor.Sprout.Dom.Gnss.ValidAreaKind)this.validAreaViewModel.Value.Value;
            RaisePropertyChangedEvent("ValidArea");
        }
            
        private EnumViewModel CreateValidAreaViewModel()
        {
            var viewModel = new EnumViewModel(typeof(Alrinor.Sprout.Dom.Gnss.ValidAreaKind), this.validArea);

            viewModel.PropertyChanged += this.UpdateValidArea;

            return viewModel;
        }
    }
}
