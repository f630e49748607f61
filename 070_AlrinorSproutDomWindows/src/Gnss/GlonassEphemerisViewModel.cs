using Alrinor.Sprout.ComponentModel.ViewModels;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Windows;
using System;
using System.ComponentModel;

namespace Alrinor.Sprout.Dom.Windows.Gnss {
  [System.CodeDom.Compiler.GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
  [MetadataType(typeof(GlonassEphemerisMetadata))]
  public class GlonassEphemerisViewModel : SproutDomainViewModel, IGlonassEphemeris {
    byte slotId;
    Lazy<EnumViewModel> sourceViewModel;
    EphemerisSource source;
    ushort wN;
    UInt32 toe;
    sbyte freqNumber;
    byte satType;
    byte timeFrameToe;
    UInt32 health;
    Int32 timeOffset;
    UInt32 issue;
    double satPositionX;
    double satPositionY;
    double satPositionZ;
    double satVelocityX;
    double satVelocityY;
    double satVelocityZ;
    double satAccelerationX;
    double satAccelerationY;
    double satAccelerationZ;
    double tau;
    double deltaTau;
    double gamma;
    UInt32 tK;
    UInt32 age;
    UInt32 flags;
    ushort nT;
    UInt32 techParam;
    UInt32 fT;

    public GlonassEphemerisViewModel(GlonassEphemeris boxedObject) : this() {
      if (boxedObject == null) {
        throw new ArgumentNullException("boxedObject");
      }
      this.BoxedObject = boxedObject;
    }

    protected GlonassEphemerisViewModel() {
      this.satPositionX = double.NaN;
      this.satPositionY = double.NaN;
      this.satPositionZ = double.NaN;
      this.satVelocityX = double.NaN;
      this.satVelocityY = double.NaN;
      this.satVelocityZ = double.NaN;
      this.satAccelerationX = double.NaN;
      this.satAccelerationY = double.NaN;
      this.satAccelerationZ = double.NaN;
      this.tau = double.NaN;
      this.deltaTau = double.NaN;
      this.gamma = double.NaN;
      this.sourceViewModel = new Lazy<EnumViewModel>(CreateSourceViewModel);
    }

    public byte SlotId { 
      get {
        return this.slotId;
      }
      set {
        if (!object.Equals(value, this.slotId)) {
        	this.slotId = value;
        	this.RaisePropertyChangedEvent("SlotId");
        	
        }
      }
    }

    public EnumViewModel SourceViewModel {
      get {
        return this.sourceViewModel.Value;
      }
    }

    public EphemerisSource Source { 
      get {
        return this.source;
      }
      set {
        if (!object.Equals(value, this.source)) {
        	this.source = value;
        	this.RaisePropertyChangedEvent("Source");
        	if (this.sourceViewModel.IsValueCreated) {
              this.sourceViewModel.Value.Value = this.source;
            }
        }
      }
    }

    public UInt16 WN { 
      get {
        return this.wN;
      }
      set {
        if (!object.Equals(value, this.wN)) {
        	this.wN = value;
        	this.RaisePropertyChangedEvent("WN");
        	
        }
      }
    }

    public UInt32 Toe { 
      get {
        return this.toe;
      }
      set {
        if (!object.Equals(value, this.toe)) {
        	this.toe = value;
        	this.RaisePropertyChangedEvent("Toe");
        	
        }
      }
    }

    public sbyte FreqNumber { 
      get {
        return this.freqNumber;
      }
      set {
        if (!object.Equals(value, this.freqNumber)) {
        	this.freqNumber = value;
        	this.RaisePropertyChangedEvent("FreqNumber");
        	
        }
      }
    }

    public byte SatType { 
      get {
        return this.satType;
      }
      set {
        if (!object.Equals(value, this.satType)) {
        	this.satType = value;
        	this.RaisePropertyChangedEvent("SatType");
        	
        }
      }
    }
    
    public byte TimeFrameToe { 
      get {
        return this.timeFrameToe;
      }
      set {
        if (!object.Equals(value, this.timeFrameToe)) {
        	this.timeFrameToe = value;
        	this.RaisePropertyChangedEvent("TimeFrameToe");
        	
        }
      }
    }

    public UInt32 Health { 
      get {
        return this.health;
      }
      set {
        if (!object.Equals(value, this.health)) {
        	this.health = value;
        	this.RaisePropertyChangedEvent("Health");
        	
        }
      }
    }

    public Int32 TimeOffset { 
      get {
        return this.timeOffset;
      }
      set {
        if (!object.Equals(value, this.timeOffset)) {
        	this.timeOffset = value;
        	this.RaisePropertyChangedEvent("TimeOffset");
        	
        }
      }
    }

    public UInt32 Issue { 
      get {
        return this.issue;
      }
      set {
        if (!object.Equals(value, this.issue)) {
        	this.issue = value;
        	this.RaisePropertyChangedEvent("Issue");
        	
        }
      }
    }

    public double SatPositionX { 
      get {
        return this.satPositionX;
      }
      set {
        if (!object.Equals(value, this.satPositionX)) {
        	this.satPositionX = value;
        	this.RaisePropertyChangedEvent("SatPositionX");
        	
        }
      }
    }

    public double SatPositionY { 
      get {
        return this.satPositionY;
      }
      set {
        if (!object.Equals(value, this.satPositionY)) {
        	this.satPositionY = value;
        	this.RaisePropertyChangedEvent("SatPositionY");
        	
        }
      }
    }

    public double SatPositionZ { 
      get {
        return this.satPositionZ;
      }
      set {
        if (!object.Equals(value, this.satPositionZ)) {
        	this.satPositionZ = value;
        	this.RaisePropertyChangedEvent("SatPositionZ");
        	
        }
      }
    }

    public double SatVelocityX { 
      get {
        return this.satVelocityX;
      }
      set {
        if (!object.Equals(value, this.satVelocityX)) {
        	this.satVelocityX = value;
        	this.RaisePropertyChangedEvent("SatVelocityX");
        	
        }
      }
    }

    public double SatVelocityY { 
      get {
        return this.satVelocityY;
      }
      set {
        if (!object.Equals(value, this.satVelocityY)) {
        	this.satVelocityY = value;
        	this.RaisePropertyChangedEvent("SatVelocityY");
        	
        }
      }
    }

    public double SatVelocityZ { 
      get {
        return this.satVelocityZ;
      }
      set {
        if (!object.Equals(value, this.satVelocityZ)) {
        	this.satVelocityZ = value;
        	this.RaisePropertyChangedEvent("SatVelocityZ");
        	
        }
      }
    }

    public double SatAccelerationX { 
      get {
        return this.satAccelerationX;
      }
      set {
        if (!object.Equals(value, this.satAccelerationX)) {
        	this.satAccelerationX = value;
        	this.RaisePropertyChangedEvent("SatAccelerationX");
        	
        }
      }
    }

    public double SatAccelerationY { 
      get {
        return this.satAccelerationY;
      }
      set {
        if (!object.Equals(value, this.satAccelerationY)) {
        	this.satAccelerationY = value;
        	this.RaisePropertyChangedEvent("SatAccelerationY");
        	
        }
      }
    }

    public double SatAccelerationZ { 
      get {
        return this.satAccelerationZ;
      }
      set {
        if (!object.Equals(value, this.satAccelerationZ)) {
        	this.satAccelerationZ = value;
        	this.RaisePropertyChangedEvent("SatAccelerationZ");
        	
        }
      }
    }

    public double Tau { 
      get {
        return this.tau;
      }
      set {
        if (!object.Equals(value, this.tau)) {
        	this.tau = value;
        	this.RaisePropertyChangedEvent("Tau");
        	
        }
      }
    }

    public double DeltaTau { 
      get {
        return this.deltaTau;
      }
      set {
        if (!object.Equals(value, this.deltaTau)) {
        	this.deltaTau = value;
        	this.RaisePropertyChangedEvent("DeltaTau");
        	
        }
      }
    }

    public double Gamma { 
      get {
        return this.gamma;
      }
      set {
        if (!object.Equals(value, this.gamma)) {
        	this.gamma = value;
        	this.RaisePropertyChangedEvent("Gamma");
        	
        }
      }
    }

    public UInt32 TK { 
      get {
        return this.tK;
      }
      set {
        if (!object.Equals(value, this.tK)) {
        	this.tK = value;
        	this.RaisePropertyChangedEvent("TK");
        	
        }
      }
    }

    public UInt32 Age { 
      get {
        return this.age;
      }
      set {
        if (!object.Equals(value, this.age)) {
        	this.age = value;
        	this.RaisePropertyChangedEvent("Age");
        	
        }
      }
    }

    public UInt32 Flags { 
      get {
        return this.flags;
      }
      set {
        if (!object.Equals(value, this.flags)) {
        	this.flags = value;
        	this.RaisePropertyChangedEvent("Flags");
        	
        }
      }
    }

    public UInt16 NT { 
      get {
        return this.nT;
      }
      set {
        if (!object.Equals(value, this.nT)) {
        	this.nT = value;
        	this.RaisePropertyChangedEvent("NT");
        	
        }
      }
    }

    public UInt32 TechParam { 
      get {
        return this.techParam;
      }
      set {
        if (!object.Equals(value, this.techParam)) {
        	this.techParam = value;
        	this.RaisePropertyChangedEvent("TechParam");
        	
        }
      }
    }

    public UInt32 FT { 
      get {
        return this.fT;
      }
      set {
        if (!object.Equals(value, this.fT)) {
        	this.fT = value;
        	this.RaisePropertyChangedEvent("FT");
        	
        }
      }
    }

    public bool Equals(IGlonassEphemeris other) {
      return GlonassEphemerisMetadata.AreEqual(this, other);
    }

    void UpdateSource(object sender, PropertyChangedEventArgs e) {
      this.source = (EphemerisSource)this.sourceViewModel.Value.Value;
      this.RaisePropertyChangedEvent("Source");
    }

    EnumViewModel CreateSourceViewModel() {
      var result = new EnumViewModel(typeof(EphemerisSource), this.source);
      result.PropertyChanged += this.UpdateSource;
      return result;
    }
  }
}
