using System;
using System.CodeDom.Compiler;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Geomatics.Contracts;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Windows;

namespace Alrinor.Sprout.Dom.Windows.Gnss
{
    [GeneratedCodeAttribute("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataType(typeof(QzssIonoUtcMetadata))]
    public class QzssIonoUtcViewModel : SproutDomainViewModel, IQzssIonoUtc, IMetadataProvider, IEquatable<IQzssIonoUtc>
    {
        public QzssIonoUtcViewModel(QzssIonoUtc boxedObject)
            : this()
        {
            if(boxedObject == null)
                throw new ArgumentNullException("boxedObject");
            this.BoxedObject = boxedObject;
        }

        protected QzssIonoUtcViewModel()
        {        
            af0 = double.NaN;     
            af1 = double.NaN;     
            a0 = double.NaN;     
            a1 = double.NaN;     
            a2 = double.NaN;     
            a3 = double.NaN;     
            b0 = double.NaN;     
            b1 = double.NaN;     
            b2 = double.NaN;     
            b3 = double.NaN;
     
        }
                
        private ushort wN;
           
        public ushort WN
        {
            get
            {
                return wN;
            }
            set
            {
                if (Equals(value, this.wN)) return;
                this.wN = value;
                this.RaisePropertyChangedEvent("WN");
            }
        }
                
        private uint tow;
           
        public uint Tow
        {
            get
            {
                return tow;
            }
            set
            {
                if (Equals(value, this.tow)) return;
                this.tow = value;
                this.RaisePropertyChangedEvent("Tow");
            }
        }
                
        private ushort utcWN;
           
        public ushort UtcWN
        {
            get
            {
                return utcWN;
            }
            set
            {
                if (Equals(value, this.utcWN)) return;
                this.utcWN = value;
                this.RaisePropertyChangedEvent("UtcWN");
            }
        }
                
        private uint tot;
           
        public uint Tot
        {
            get
            {
                return tot;
            }
            set
            {
                if (Equals(value, this.tot)) return;
                this.tot = value;
                this.RaisePropertyChangedEvent("Tot");
            }
        }
                
        private double af0;
           
        public double Af0
        {
            get
            {
                return af0;
            }
            set
            {
                if (Equals(value, this.af0)) return;
                this.af0 = value;
                this.RaisePropertyChangedEvent("Af0");
            }
        }
                
        private double af1;
           
        public double Af1
        {
            get
            {
                return af1;
            }
            set
            {
                if (Equals(value, this.af1)) return;
                this.af1 = value;
                this.RaisePropertyChangedEvent("Af1");
            }
        }
                
        private short dtls;
           
        public short Dtls
        {
            get
            {
                return dtls;
            }
            set
            {
                if (Equals(value, this.dtls)) return;
                this.dtls = value;
                this.RaisePropertyChangedEvent("Dtls");
            }
        }
                
        private ushort wnlsf;
           
        public ushort Wnlsf
        {
            get
            {
                return wnlsf;
            }
            set
            {
                if (Equals(value, this.wnlsf)) return;
                this.wnlsf = value;
                this.RaisePropertyChangedEvent("Wnlsf");
            }
        }
                
        private ushort dn;
           
        public ushort Dn
        {
            get
            {
                return dn;
            }
            set
            {
                if (Equals(value, this.dn)) return;
                this.dn = value;
                this.RaisePropertyChangedEvent("Dn");
            }
        }
                
        private short dtlsf;
           
        public short Dtlsf
        {
            get
            {
                return dtlsf;
            }
            set
            {
                if (Equals(value, this.dtlsf)) return;
                this.dtlsf = value;
                this.RaisePropertyChangedEvent("Dtlsf");
            }
        }
                
        private double a0;
           
        public double A0
        {
            get
            {
                return a0;
            }
            set
            {
                if (Equals(value, this.a0)) return;
                this.a0 = value;
                this.RaisePropertyChangedEvent("A0");
            }
        }
                
        private double a1;
           
        public double A1
        {
            get
            {
                return a1;
            }
            set
            {
                if (Equals(value, this.a1)) return;
                this.a1 = value;
                this.RaisePropertyChangedEvent("A1");
            }
        }
                
        private double a2;
           
        public double A2
        {
            get
            {
                return a2;
            }
            set
            {
                if (Equals(value, this.a2)) return;
                this.a2 = value;
                this.RaisePropertyChangedEvent("A2");
            }
        }
                
        private double a3;
           
        public double A3
        {
            get
            {
                return a3;
            }
            set
            {
                if (Equals(value, this.a3)) return;
                this.a3 = value;
                this.RaisePropertyChangedEvent("A3");
            }
        }
                
        private double b0;
           
        public double B0
        {
            get
            {
                return b0;
            }
            set
            {
                if (Equals(value, this.b0)) return;
                this.b0 = value;
                this.RaisePropertyChangedEvent("B0");
            }
        }
                
        private double b1;
           
        public double B1
        {
            get
            {
                return b1;
            }
            set
            {
                if (Equals(value, this.b1)) return;
                this.b1 = value;
                this.RaisePropertyChangedEvent("B1");
            }
        }
                
        private double b2;
           
        public double B2
        {
            get
            {
                return b2;
            }
            set
            {
                if (Equals(value, this.b2)) return;
                this.b2 = value;
                this.RaisePropertyChangedEvent("B2");
            }
        }
                
        private double b3;
           
        public double B3
        {
            get
            {
                return b3;
            }
            set
            {
                if (Equals(value, this.b3)) return;
                this.b3 = value;
                this.RaisePropertyChangedEvent("B3");
            }
        }
            
        public bool Equals(IQzssIonoUtc other)
        {
            return QzssIonoUtcMetadata.AreEqual(this, other);
        }
    }
}
