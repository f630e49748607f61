using System;
using System.CodeDom.Compiler;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Windows;

namespace Alrinor.Sprout.Dom.Windows.Gnss
{
    [MetadataType(typeof(BeidouEphemerisMetadata))]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public class BeidouEphemerisViewModel : GNSSEphemerisViewModel, IBeidouEphemeris
    {
        #region fields

        private byte health;
        private byte iODE;
        private byte iODC;
        private byte urai;
        private double tgd1;
        private double tgd2;
        private uint toc;
        #endregion

        #region constructors & helpers

        public BeidouEphemerisViewModel(BeidouEphemeris boxedObject) : this()
        {
            if (boxedObject == null)
            {
                throw new ArgumentNullException(nameof(boxedObject));
            }
            BoxedObject = boxedObject;
        }

        protected BeidouEphemerisViewModel() : base()
        {
            tgd1 = double.NaN;
            tgd2 = double.NaN;
        }
        #endregion

        #region properties

        public byte Health
        {
            get => this.health;
            set
            {
                if (Equals(value, this.health))
                {
                    return;
                }

                this.health = value;
                RaisePropertyChangedEvent(nameof(Health));
            }
        }

        public byte IODE
        {
            get => this.iODE;
            set
            {
                if (Equals(value, this.iODE))
                {
                    return;
                }

                this.iODE = value;
                RaisePropertyChangedEvent(nameof(IODE));
            }
        }

        public byte IODC
        {
            get => this.iODC;
            set
            {
                if (Equals(value, this.iODC))
                {
                    return;
                }

                this.iODC = value;
                RaisePropertyChangedEvent(nameof(IODC));
            }
        }

        public byte Urai
        {
            get => this.urai;
            set
            {
                if (Equals(value, this.urai))
                {
                    return;
                }

                this.urai = value;
                RaisePropertyChangedEvent(nameof(Urai));
            }
        }

        public double Tgd1
        {
            get => this.tgd1;
            set
            {
                if (Equals(value, this.tgd1))
                {
                    return;
                }

                this.tgd1 = value;
                RaisePropertyChangedEvent(nameof(Tgd1));
            }
        }

        public double Tgd2
        {
            get => this.tgd2;
            set
            {
                if (Equals(value, this.tgd2))
                {
                    return;
                }

                this.tgd2 = value;
                RaisePropertyChangedEvent(nameof(Tgd2));
            }
        }

        public uint Toc
        {
            get => this.toc;
            set
            {
                if (Equals(value, this.toc))
                {
                    return;
                }

                this.toc = value;
                RaisePropertyChangedEvent(nameof(Toc));
            }
        }

        #endregion

        public bool Equals(IBeidouEphemeris other)
        {
            return BeidouEphemerisMetadata.AreEqual(this, other);
        }
    }
}
