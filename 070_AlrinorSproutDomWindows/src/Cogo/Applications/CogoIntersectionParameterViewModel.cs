namespace Alrinor.Sprout.Dom.Windows.Cogo.Applications
{
    using System;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using Alrinor.Sprout.ComponentModel.ViewModels;
    using Alrinor.Sprout.Dom.Cogo.Applications;
    using Alrinor.Sprout.Geometry.Contracts;
    using Alrinor.Sprout.Media;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Model.Windows;
    using Alrinor.Sprout.Utility;
    
    
    [GeneratedCodeAttribute("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataTypeAttribute(typeof(CogoIntersectionParameterMetadata))]
    public class CogoIntersectionParameterViewModel : CogoCalculationParameterViewModel, ICogoIntersectionParameter
    {
        private Lazy<EnumViewModel> methodViewModel;
        private CogoIntersectionMethod method;
        private Lazy<EnumViewModel> resultSelectionMethodViewModel;
        private CogoResultSelectionMethod resultSelectionMethod;
        private IPoint3 point1;
        private IPoint3 point2;
        private IPoint3 point3;
        private IPoint3 point4;
        private double bearing1;
        private double bearing2;
        private double distance1;
        private double distance2;
        private double offset1;
        private double offset2;
        private IMeasurement measurement1;
        private IMeasurement measurement2;
        private bool extendLine;
        public CogoIntersectionParameterViewModel(CogoIntersectionParameter boxedObject) : 
                this()
        {
            if ((boxedObject == null))
            {
                throw new System.ArgumentNullException("boxedObject");
            }
            this.BoxedObject = boxedObject;
        }
        
        protected CogoIntersectionParameterViewModel()
        {
            this.method = CogoIntersectionMethod.BearingAndBearing;
            this.bearing1 = double.NaN;
            this.bearing2 = double.NaN;
            this.distance1 = double.NaN;
            this.distance2 = double.NaN;
            this.offset1 = double.NaN;
            this.offset2 = double.NaN;
            this.extendLine = true;
            this.methodViewModel = new Lazy<EnumViewModel>(this.CreateMethodViewModel);
            this.resultSelectionMethodViewModel = new Lazy<EnumViewModel>(this.CreateResultSelectionMethodViewModel);
        }
        
        public EnumViewModel MethodViewModel
        {
            get
            {
                return this.methodViewModel.Value;
            }
        }
        
        public CogoIntersectionMethod Method
        {
            get
            {
                return this.method;
            }
            set
            {
                if ((this.method != value))
                {
                    this.method = value;
                    if (this.methodViewModel.IsValueCreated)
                    {
                        this.methodViewModel.Value.Value = this.method;
                    }
                    this.RaisePropertyChangedEvent("Method");
                }
            }
        }
        
        public EnumViewModel ResultSelectionMethodViewModel
        {
            get
            {
                return this.resultSelectionMethodViewModel.Value;
            }
        }
        
        public CogoResultSelectionMethod ResultSelectionMethod
        {
            get
            {
                return this.resultSelectionMethod;
            }
            set
            {
                this.resultSelectionMethod = value;
                this.RaisePropertyChangedEvent("ResultSelectionMethod");
                if (this.resultSelectionMethodViewModel.IsValueCreated)
                {
                    this.resultSelectionMethodViewModel.Value.Value = this.resultSelectionMethod;
                }
            }
        }
        
        public IPoint3 Point1
        {
            get
            {
                return this.point1;
            }
            set
            {
                if ((object.Equals(value, this.point1) == false))
                {
                    this.point1 = value;
                    this.RaisePropertyChangedEvent("Point1");
                }
            }
        }
        
        public IPoint3 Point2
        {
            get
            {
                return this.point2;
            }
            set
            {
                if ((object.Equals(value, this.point2) == false))
                {
                    this.point2 = value;
                    this.RaisePropertyChangedEvent("Point2");
                }
            }
        }
        
        public IPoint3 Point3
        {
            get
            {
                return this.point3;
            }
            set
            {
                if ((object.Equals(value, this.point3) == false))
                {
                    this.point3 = value;
                    this.RaisePropertyChangedEvent("Point3");
                }
            }
        }
        
        public IPoint3 Point4
        {
            get
            {
                return this.point4;
            }
            set
            {
                if ((object.Equals(value, this.point4) == false))
                {
                    this.point4 = value;
                    this.RaisePropertyChangedEvent("Point4");
                }
            }
        }
        
        public double Bearing1
        {
            get
            {
                return this.bearing1;
            }
            set
            {
                if ((object.Equals(value, this.bearing1) == false))
                {
                    this.bearing1 = value;
                    this.RaisePropertyChangedEvent("Bearing1");
                }
            }
        }
        
        public double Bearing2
        {
            get
            {
                return this.bearing2;
            }
            set
            {
                if ((object.Equals(value, this.bearing2) == false))
                {
                    this.bearing2 = value;
                    this.RaisePropertyChangedEvent("Bearing2");
                }
            }
        }
        
        public double Distance1
        {
            get
            {
                return this.distance1;
            }
            set
            {
                if ((object.Equals(value, this.distance1) == false))
                {
                    this.distance1 = value;
                    this.RaisePropertyChangedEvent("Distance1");
                }
            }
        }
        
        public double Distance2
        {
            get
            {
                return this.distance2;
            }
            set
            {
                if ((object.Equals(value, this.distance2) == false))
                {
                    this.distance2 = value;
                    this.RaisePropertyChangedEvent("Distance2");
                }
            }
        }
        
        public double Offset1
        {
            get
            {
                return this.offset1;
            }
            set
            {
                if ((object.Equals(value, this.offset1) == false))
                {
                    this.offset1 = value;
                    this.RaisePropertyChangedEvent("Offset1");
                }
            }
        }
        
        public double Offset2
        {
            get
            {
                return this.offset2;
            }
            set
            {
                if ((object.Equals(value, this.offset2) == false))
                {
                    this.offset2 = value;
                    this.RaisePropertyChangedEvent("Offset2");
                }
            }
        }
        
        public IMeasurement Measurement1
        {
            get
            {
                return this.measurement1;
            }
            set
            {
                if ((object.ReferenceEquals(value, this.measurement1) == false))
                {
                    this.measurement1 = value;
                    this.RaisePropertyChangedEvent("Measurement1");
                }
            }
        }
        
        public IMeasurement Measurement2
        {
            get
            {
                return this.measurement2;
            }
            set
            {
                if ((object.ReferenceEquals(value, this.measurement2) == false))
                {
                    this.measurement2 = value;
                    this.RaisePropertyChangedEvent("Measurement2");
                }
            }
        }
        
        public bool ExtendLine
        {
            get
            {
                return this.extendLine;
            }
            set
            {
                if ((object.Equals(value, this.extendLine) == false))
                {
                    this.extendLine = value;
                    this.RaisePropertyChangedEvent("ExtendLine");
                }
            }
        }
        
        public bool Equals(ICogoIntersectionParameter other)
        {
            return CogoIntersectionParameterMetadata.AreEqual(this, other);
        }
        
        private void UpdateMethod(object sender, PropertyChangedEventArgs e)
        {
            this.method = ((CogoIntersectionMethod)(this.methodViewModel.Value.Value));
            this.RaisePropertyChangedEvent("Method");
        }
        
        private EnumViewModel CreateMethodViewModel()
        {
            var viewModel = new EnumViewModel(typeof(CogoIntersectionMethod), this.method);
            viewModel.PropertyChanged += this.UpdateMethod;
            return viewModel;
        }
        
        private void UpdateResultSelectionMethod(object sender, PropertyChangedEventArgs e)
        {
            this.resultSelectionMethod = ((CogoResultSelectionMethod)(this.resultSelectionMethodViewModel.Value.Value));
            this.RaisePropertyChangedEvent("ResultSelectionMethod");
        }
        
        private EnumViewModel CreateResultSelectionMethodViewModel()
        {
            var viewModel = new EnumViewModel(typeof(CogoResultSelectionMethod), this.resultSelectionMethod);
            viewModel.PropertyChanged += this.UpdateResultSelectionMethod;
            return viewModel;
        }
    }
}
