#pragma warning disable 1591

namespace Alrinor.Sprout.Dom.Windows.Scanning
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using Alrinor.Sprout.ComponentModel.ViewModels;
    using Alrinor.Sprout.Dom.Scanning;
    using Alrinor.Sprout.Math;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Model.Constraints;
    using Alrinor.Sprout.Model.Windows;

    [MetadataType( typeof( Alrinor.Sprout.Dom.Scanning.ScanParametersMetadata ) )]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public class ScanParametersViewModel : SproutDomainViewModel, IScanParameters, Alrinor.Sprout.Model.IMetadataProvider, System.IEquatable<Alrinor.Sprout.Dom.Scanning.IScanParameters>
    {

	    public ScanParametersViewModel(ScanParameters boxedObject) : this() {
		    if( boxedObject == null ) throw new System.ArgumentNullException( "boxedObject" );
            this.BoxedObject = boxedObject;
	    }

	    protected ScanParametersViewModel() {
		    this.scanVelocity = Double.NaN;
		    this.horizontalResolution = Double.NaN;
		    this.verticalResolution = Double.NaN;
		    this.objectDistance = Double.NaN;		    
		    this.scanKindViewModel = new Lazy<EnumViewModel>( this.CreateScanKindViewModel );
		    this.scanModeViewModel = new Lazy<EnumViewModel>( this.CreateScanModeViewModel );
		    this.scanDirectionViewModel = new Lazy<EnumViewModel>( this.CreateScanDirectionViewModel );
		    this.scanRateViewModel = new Lazy<EnumViewModel>( this.CreateScanRateViewModel );
		    this.scanDistanceFilterKindViewModel = new Lazy<EnumViewModel>( this.CreateScanDistanceFilterKindViewModel );
	    }

	    private System.Lazy<Alrinor.Sprout.ComponentModel.ViewModels.EnumViewModel> scanKindViewModel;
	    public Alrinor.Sprout.ComponentModel.ViewModels.EnumViewModel ScanKindViewModel { get { return scanKindViewModel.Value; } }
	    private Alrinor.Sprout.Dom.Scanning.ScanKind scanKind;
	    public Alrinor.Sprout.Dom.Scanning.ScanKind ScanKind { 
		    get { return scanKind; } 
		    set { 
			    this.scanKind = value;
			    this.RaisePropertyChangedEvent( "ScanKind" );
			    if( this.scanKindViewModel.IsValueCreated ) { 
				    this.scanKindViewModel.Value.Value = this.scanKind; 
			    }
		    } 
	    }
        private void UpdateScanKind(object sender, PropertyChangedEventArgs e) {
            scanKind = (Alrinor.Sprout.Dom.Scanning.ScanKind)scanKindViewModel.Value.Value;
            this.RaisePropertyChangedEvent("ScanKind");
        }
        private Alrinor.Sprout.ComponentModel.ViewModels.EnumViewModel CreateScanKindViewModel() {
            var retVal = new Alrinor.Sprout.ComponentModel.ViewModels.EnumViewModel { EnumType = typeof( Alrinor.Sprout.Dom.Scanning.ScanKind ), Value = this.scanKind };
            retVal.PropertyChanged += UpdateScanKind;
            return retVal;
        }
	    private System.Lazy<Alrinor.Sprout.ComponentModel.ViewModels.EnumViewModel> scanModeViewModel;
	    public Alrinor.Sprout.ComponentModel.ViewModels.EnumViewModel ScanModeViewModel { get { return scanModeViewModel.Value; } }
	    private Alrinor.Sprout.Dom.Scanning.ScanMode scanMode;
	    public Alrinor.Sprout.Dom.Scanning.ScanMode ScanMode { 
		    get { return scanMode; } 
		    set { 
			    this.scanMode = value;
			    this.RaisePropertyChangedEvent( "ScanMode" );
			    if( this.scanModeViewModel.IsValueCreated ) { 
				    this.scanModeViewModel.Value.Value = this.scanMode; 
			    }
		    } 
	    }
        private void UpdateScanMode(object sender, PropertyChangedEventArgs e) {
            scanMode = (Alrinor.Sprout.Dom.Scanning.ScanMode)scanModeViewModel.Value.Value;
            this.RaisePropertyChangedEvent("ScanMode");
        }
        private Alrinor.Sprout.ComponentModel.ViewModels.EnumViewModel CreateScanModeViewModel() {
            var retVal = new Alrinor.Sprout.ComponentModel.ViewModels.EnumViewModel { EnumType = typeof( Alrinor.Sprout.Dom.Scanning.ScanMode ), Value = this.scanMode };
            retVal.PropertyChanged += UpdateScanMode;
            return retVal;
        }
	    private System.Lazy<Alrinor.Sprout.ComponentModel.ViewModels.EnumViewModel> scanDirectionViewModel;
	    public Alrinor.Sprout.ComponentModel.ViewModels.EnumViewModel ScanDirectionViewModel { get { return scanDirectionViewModel.Value; } }
	    private Alrinor.Sprout.Dom.Scanning.ScanDirection scanDirection;
	    public Alrinor.Sprout.Dom.Scanning.ScanDirection ScanDirection { 
		    get { return scanDirection; } 
		    set { 
			    this.scanDirection = value;
			    this.RaisePropertyChangedEvent( "ScanDirection" );
			    if( this.scanDirectionViewModel.IsValueCreated ) { 
				    this.scanDirectionViewModel.Value.Value = this.scanDirection; 
			    }
		    } 
	    }
        private void UpdateScanDirection(object sender, PropertyChangedEventArgs e) {
            scanDirection = (Alrinor.Sprout.Dom.Scanning.ScanDirection)scanDirectionViewModel.Value.Value;
            this.RaisePropertyChangedEvent("ScanDirection");
        }
        private Alrinor.Sprout.ComponentModel.ViewModels.EnumViewModel CreateScanDirectionViewModel() {
            var retVal = new Alrinor.Sprout.ComponentModel.ViewModels.EnumViewModel { EnumType = typeof( Alrinor.Sprout.Dom.Scanning.ScanDirection ), Value = this.scanDirection };
            retVal.PropertyChanged += UpdateScanDirection;
            return retVal;
        }
	    private System.Lazy<Alrinor.Sprout.ComponentModel.ViewModels.EnumViewModel> scanRateViewModel;
	    public Alrinor.Sprout.ComponentModel.ViewModels.EnumViewModel ScanRateViewModel { get { return scanRateViewModel.Value; } }
	    private Alrinor.Sprout.Dom.Scanning.ScanRate scanRate;
	    public Alrinor.Sprout.Dom.Scanning.ScanRate ScanRate { 
		    get { return scanRate; } 
		    set { 
			    this.scanRate = value;
			    this.RaisePropertyChangedEvent( "ScanRate" );
			    if( this.scanRateViewModel.IsValueCreated ) { 
				    this.scanRateViewModel.Value.Value = this.scanRate; 
			    }
		    } 
	    }
        private void UpdateScanRate(object sender, PropertyChangedEventArgs e) {
            scanRate = (Alrinor.Sprout.Dom.Scanning.ScanRate)scanRateViewModel.Value.Value;
            this.RaisePropertyChangedEvent("ScanRate");
        }
        private Alrinor.Sprout.ComponentModel.ViewModels.EnumViewModel CreateScanRateViewModel() {
            var retVal = new Alrinor.Sprout.ComponentModel.ViewModels.EnumViewModel { EnumType = typeof( Alrinor.Sprout.Dom.Scanning.ScanRate ), Value = this.scanRate };
            retVal.PropertyChanged += UpdateScanRate;
            return retVal;
        }
	    private System.Lazy<Alrinor.Sprout.ComponentModel.ViewModels.EnumViewModel> scanDistanceFilterKindViewModel;
	    public Alrinor.Sprout.ComponentModel.ViewModels.EnumViewModel ScanDistanceFilterKindViewModel { get { return scanDistanceFilterKindViewModel.Value; } }
	    private Alrinor.Sprout.Dom.Scanning.ScanDistanceFilterKind scanDistanceFilterKind;
	    public Alrinor.Sprout.Dom.Scanning.ScanDistanceFilterKind ScanDistanceFilterKind { 
		    get { return scanDistanceFilterKind; } 
		    set { 
			    this.scanDistanceFilterKind = value;
			    this.RaisePropertyChangedEvent( "ScanDistanceFilterKind" );
			    if( this.scanDistanceFilterKindViewModel.IsValueCreated ) { 
				    this.scanDistanceFilterKindViewModel.Value.Value = this.scanDistanceFilterKind; 
			    }
		    } 
	    }
        private void UpdateScanDistanceFilterKind(object sender, PropertyChangedEventArgs e) {
            scanDistanceFilterKind = (Alrinor.Sprout.Dom.Scanning.ScanDistanceFilterKind)scanDistanceFilterKindViewModel.Value.Value;
            this.RaisePropertyChangedEvent("ScanDistanceFilterKind");
        }
        private Alrinor.Sprout.ComponentModel.ViewModels.EnumViewModel CreateScanDistanceFilterKindViewModel() {
            var retVal = new Alrinor.Sprout.ComponentModel.ViewModels.EnumViewModel { EnumType = typeof( Alrinor.Sprout.Dom.Scanning.ScanDistanceFilterKind ), Value = this.scanDistanceFilterKind };
            retVal.PropertyChanged += UpdateScanDistanceFilterKind;
            return retVal;
        }
	    private double scanVelocity;
	    public double ScanVelocity { 
		    get { return scanVelocity; } 
		    set { 		
			    if( object.Equals(value, scanVelocity) ) return;
			    scanVelocity = value; 
			    this.RaisePropertyChangedEvent( "ScanVelocity" ); 
		    } 
	    }

	    private List<Alrinor.Sprout.Dom.Scanning.IScanDefinitionPoint> scanDefinitionPoints;
	    public List<Alrinor.Sprout.Dom.Scanning.IScanDefinitionPoint> ScanDefinitionPoints { 
		    get { return scanDefinitionPoints; } 
		    set { 		
			    if( object.Equals(value, scanDefinitionPoints)) return;
			    scanDefinitionPoints = value; 
			    this.RaisePropertyChangedEvent( "ScanDefinitionPoints" ); 
		    } 
	    }
	    private double horizontalResolution;
	    public double HorizontalResolution { 
		    get { return horizontalResolution; } 
		    set { 		
			    DoubleWrapConstraint.Ensure( ref value, 0d, 2 * System.Math.PI );
			    if( object.Equals(value, horizontalResolution) ) return;
			    horizontalResolution = value;
			    this.RaisePropertyChangedEvent( "HorizontalResolution" ); 
		    } 
	    }
	    private double verticalResolution;
	    public double VerticalResolution { 
		    get { return verticalResolution; } 
		    set { 		
			    DoubleWrapConstraint.Ensure( ref value, 0d, 2 * System.Math.PI );
			    if( object.Equals(value, verticalResolution) ) return;
			    verticalResolution = value;
			    this.RaisePropertyChangedEvent( "VerticalResolution" ); 
		    } 
	    }
	    private Alrinor.Sprout.Math.Vector2D filterDistanceRange;
	    public Alrinor.Sprout.Math.Vector2D FilterDistanceRange { 
		    get { return filterDistanceRange; } 
		    set { 		
			    if( object.Equals(value, filterDistanceRange)) return;
			    filterDistanceRange = value; 
			    this.RaisePropertyChangedEvent( "FilterDistanceRange" ); 
		    } 
	    }
	    private double objectDistance;
	    public double ObjectDistance { 
		    get { return objectDistance; } 
		    set { 		
			    if( object.Equals(value, objectDistance) ) return;
			    objectDistance = value; 
			    this.RaisePropertyChangedEvent( "ObjectDistance" ); 
		    } 
	    }
	    private int pointReduction;
	    public int PointReduction { 
		    get { return pointReduction; } 
		    set { 		
			    if( value == pointReduction ) return;
			    pointReduction = value; 
			    this.RaisePropertyChangedEvent( "PointReduction" ); 
		    } 
	    }

		public double FilterDistanceMin { get { return this.FilterDistanceRange.X; } }
		public double FilterDistanceMax { get { return this.FilterDistanceRange.Y; } }
		public string DistanceRange { get { return String.Format("{0:0.00} - {1:0.00} m", FilterDistanceMin, FilterDistanceMax); } }

        public bool Equals(IScanParameters other) {
            return Alrinor.Sprout.Dom.Scanning.ScanParametersMetadata.AreEqual( this, other );
        }
    }
}
