using System;
using Alrinor.Sprout.Dom.Gnss;
namespace Alrinor.Sprout.Dom.Windows.Gnss
{
    [Alrinor.Sprout.Model.MetadataTypeAttribute(typeof(Alrinor.Sprout.Dom.Gnss.GalileoEphemerisMetadata))]
    [System.CodeDom.Compiler.GeneratedCode("Alrinor.Sprout.Tools.CodeGen","1.0-SNAPSHOT")]
    public class GalileoEphemerisViewModel : GNSSEphemerisViewModel, Alrinor.Sprout.Dom.Gnss.IGalileoEphemeris, Alrinor.Sprout.Dom.Gnss.IGNSSEphemeris, Alrinor.Sprout.Model.IMetadataProvider, System.IEquatable<Alrinor.Sprout.Dom.Gnss.IGNSSEphemeris>, System.IEquatable<Alrinor.Sprout.Dom.Gnss.IGalileoEphemeris>
    {
        public GalileoEphemerisViewModel(Alrinor.Sprout.Dom.Gnss.GalileoEphemeris boxedObject) : this(){ if(boxedObject == null) {throw new System.ArgumentNullException("boxedObject");} this.BoxedObject = boxedObject;}
        private uint tow;
        protected GalileoEphemerisViewModel() : base() {
            this.bgdE5a = double.NaN;
            this.af0E5a = double.NaN;
            this.af1E5a = double.NaN;
            this.af2E5a = double.NaN;
            this.bgdE5b = double.NaN;
            this.af0E5b = double.NaN;
            this.af1E5b = double.NaN;
            this.af2E5b = double.NaN;
        }
        public uint Tow
        {
            get { return this.tow; }
            set
            {
                if(!object.Equals(value, this.tow))
                {
                    this.tow = value;
                    this.RaisePropertyChangedEvent(@"Tow");
                }
            }
        }
        private ushort iODE;
        public ushort IODE
        {
            get { return this.iODE; }
            set
            {
                if(!object.Equals(value, this.iODE))
                {
                    this.iODE = value;
                    this.RaisePropertyChangedEvent(@"IODE");
                }
            }
        }
        private double bgdE5a;
        public double BgdE5a
        {
            get { return this.bgdE5a; }
            set
            {
                if(!object.Equals(value, this.bgdE5a))
                {
                    this.bgdE5a = value;
                    this.RaisePropertyChangedEvent(@"BgdE5a");
                }
            }
        }
        private byte sISA;
        public byte SISA
        {
            get { return this.sISA; }
            set
            {
                if(!object.Equals(value, this.sISA))
                {
                    this.sISA = value;
                    this.RaisePropertyChangedEvent(@"SISA");
                }
            }
        }
        private byte dataRecFlag;
        public byte DataRecFlag
        {
            get { return this.dataRecFlag; }
            set
            {
                if(!object.Equals(value, this.dataRecFlag))
                {
                    this.dataRecFlag = value;
                    this.RaisePropertyChangedEvent(@"DataRecFlag");
                }
            }
        }
        private byte fNavStatus;
        public byte FNavStatus
        {
            get { return this.fNavStatus; }
            set
            {
                if(!object.Equals(value, this.fNavStatus))
                {
                    this.fNavStatus = value;
                    this.RaisePropertyChangedEvent(@"FNavStatus");
                }
            }
        }
        private byte iNavStatus;
        public byte INavStatus
        {
            get { return this.iNavStatus; }
            set
            {
                if(!object.Equals(value, this.iNavStatus))
                {
                    this.iNavStatus = value;
                this.RaisePropertyChangedEvent(@"INavStatus");
                }
            }
        }
        private uint tocE5a;
        public uint TocE5a
        {
            get { return this.tocE5a; }
            set
            {
                if(!object.Equals(value, this.tocE5a))
                {
                    this.tocE5a = value;
                    this.RaisePropertyChangedEvent(@"TocE5a");
                }
            }
        }
        private double af0E5a;
        public double Af0E5a
        {
            get { return this.af0E5a; }
            set
            {
                if(!object.Equals(value, this.af0E5a))
                {
                    this.af0E5a = value;
                this.RaisePropertyChangedEvent(@"Af0E5a");
                }
            }
        }
        private double af1E5a;
        public double Af1E5a
        {
            get { return this.af1E5a; }
            set
            {
                if(!object.Equals(value, this.af1E5a))
                {
                    this.af1E5a = value;
                this.RaisePropertyChangedEvent(@"Af1E5a");
                }
            }
        }
        private double af2E5a;
        public double Af2E5a
        {
            get { return this.af2E5a; }
            set
            {
                if(!object.Equals(value, this.af2E5a))
                {
                    this.af2E5a = value;
                this.RaisePropertyChangedEvent(@"Af2E5a");
                }
            }
        }
        private double bgdE5b;
        public double BgdE5b
        {
            get { return this.bgdE5b; }
            set
            {
                if(!object.Equals(value, this.bgdE5b))
                {
                this.bgdE5b = value;
                this.RaisePropertyChangedEvent(@"BgdE5b");
                }
            }
        }
        private uint tocE5b;
        public uint TocE5b
        {
            get { return this.tocE5b; }
            set
            {
                if(!object.Equals(value, this.tocE5b))
                {
                    this.tocE5b = value;
                this.RaisePropertyChangedEvent(@"TocE5b");
                }
            }
        }
        private double af0E5b;
        public double Af0E5b
        {
            get { return this.af0E5b; }
            set
            {
                if(!object.Equals(value, this.af0E5b))
                {
                    this.af0E5b = value;
                this.RaisePropertyChangedEvent(@"Af0E5b");
                }
            }
        }
        private double af1E5b;
        public double Af1E5b
        {
            get { return this.af1E5b; }
            set
            {
                if(!object.Equals(value, this.af1E5b))
                {
                    this.af1E5b = value;
                this.RaisePropertyChangedEvent(@"Af1E5b");
                }
            }
        }
        private double af2E5b;
        public double Af2E5b
        {
            get { return this.af2E5b; }
            set
            {
                if(!object.Equals(value, this.af2E5b))
                {
                    this.af2E5b = value;
                this.RaisePropertyChangedEvent(@"Af2E5b");
                }
            }
        }
        public bool Equals(Alrinor.Sprout.Dom.Gnss.IGalileoEphemeris other)
        {
            return Alrinor.Sprout.Dom.Gnss.GalileoEphemerisMetadata.AreEqual(this, other);
        }
    }
}
