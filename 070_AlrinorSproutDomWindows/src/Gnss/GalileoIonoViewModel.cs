using System;
using Alrinor.Sprout.Dom.Gnss;
namespace Alrinor.Sprout.Dom.Windows.Gnss
{
    [Alrinor.Sprout.Model.MetadataTypeAttribute(typeof(Alrinor.Sprout.Dom.Gnss.GalileoIonoMetadata))]
    [System.CodeDom.Compiler.GeneratedCode("Alrinor.Sprout.Tools.CodeGen","1.0-SNAPSHOT")]
    public class GalileoIonoViewModel : Alrinor.Sprout.Model.Windows.SproutDomainViewModel, Alrinor.Sprout.Dom.Gnss.IGalileoIono, Alrinor.Sprout.Model.IMetadataProvider, System.IEquatable<Alrinor.Sprout.Dom.Gnss.IGalileoIono>
    {
        public GalileoIonoViewModel(Alrinor.Sprout.Dom.Gnss.GalileoIono boxedObject) : this(){ if(boxedObject == null) {throw new System.ArgumentNullException("boxedObject");} this.BoxedObject = boxedObject;}
        private ushort wN;
        private uint tow;
        protected GalileoIonoViewModel() : base() {
            this.ai0 = double.NaN;
            this.ai1 = double.NaN;
            this.ai2 = double.NaN;
        }
        public ushort WN
        {
            get { return this.wN; }
            set
            {
                if(!object.Equals(value, this.wN))
                {
                this.wN = value;
                this.RaisePropertyChangedEvent(@"WN");
                }
            }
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
        private double ai0;
        public double Ai0
        {
            get { return this.ai0; }
            set
            {
                if(!object.Equals(value, this.ai0))
                {
                    this.ai0 = value;
                this.RaisePropertyChangedEvent(@"Ai0");
                }
            }
        }
        private double ai1;
        public double Ai1
        {
            get { return this.ai1; }
            set
            {
                if(!object.Equals(value, this.ai1))
                {
                this.ai1 = value;
                this.RaisePropertyChangedEvent(@"Ai1");
                }
            }
        }
        private double ai2;
        public double Ai2
        {
            get { return this.ai2; }
            set
            {
                if(!object.Equals(value, this.ai2))
                {
                this.ai2 = value;
                    this.RaisePropertyChangedEvent(@"Ai2");
                }
            }
        }
        private byte sF;
        public byte SF
        {
            get { return this.sF; }
            set
            {
                if(!object.Equals(value, this.sF))
                {
                    this.sF = value;
                this.RaisePropertyChangedEvent(@"SF");
                }
            }
        }
        public bool Equals(Alrinor.Sprout.Dom.Gnss.IGalileoIono other)
        {
            return Alrinor.Sprout.Dom.Gnss.GalileoIonoMetadata.AreEqual(this, other);
        }
    }
}
