using System;
using System.CodeDom.Compiler;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Windows;

namespace Alrinor.Sprout.Dom.Windows.Gnss
{
    [MetadataType(typeof(BeidouClockMetadata))]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public class BeidouClockViewModel : SproutDomainViewModel, IBeidouClock
    {
        #region fields

        private ushort wN;
        private uint tow;
        private double a0;
        private double a1;
        private sbyte deltaTls;
        private ushort wNlsf;
        private uint dN;
        private sbyte deltaTlsf;
        private double a0G;
        private double a1G;
        private double a0E;
        private double a1E;
        private double a0R;
        private double a1R;

        #endregion

        #region constructors & helpers

        public BeidouClockViewModel(BeidouClock boxedObject) : this()
        {
            if (boxedObject == null)
            {
                throw new ArgumentNullException(nameof(boxedObject));
            }
            BoxedObject = boxedObject;
        }

        protected BeidouClockViewModel() : base()
        {
            a0 = double.NaN;
            a1 = double.NaN;
            a0G = double.NaN;
            a1G = double.NaN;
            a0E = double.NaN;
            a1E = double.NaN;
            a0R = double.NaN;
            a1R = double.NaN;
        }

        #endregion

        #region properties

        public ushort WN
        {
            get => this.wN;
            set
            {
                if (Equals(value, this.wN))
                {
                    return;
                }

                this.wN = value;
                RaisePropertyChangedEvent(nameof(WN));
            }
        }

        public uint Tow
        {
            get => this.tow;
            set
            {
                if (Equals(value, this.tow))
                {
                    return;
                }

                this.tow = value;
                RaisePropertyChangedEvent(nameof(Tow));
            }
        }

        public double A0
        {
            get => this.a0;
            set
            {
                if (Equals(value, this.a0))
                {
                    return;
                }

                this.a0 = value;
                RaisePropertyChangedEvent(nameof(A0));
            }
        }

        public double A1
        {
            get => this.a1;
            set
            {
                if (Equals(value, this.a1))
                {
                    return;
                }

                this.a1 = value;
                RaisePropertyChangedEvent(nameof(A1));
            }
        }

        public sbyte DeltaTls
        {
            get => this.deltaTls;
            set
            {
                if (Equals(value, this.deltaTls))
                {
                    return;
                }

                this.deltaTls = value;
                RaisePropertyChangedEvent(nameof(DeltaTls));
            }
        }

        public ushort WNlsf
        {
            get => this.wNlsf;
            set
            {
                if (Equals(value, this.wNlsf))
                {
                    return;
                }

                this.wNlsf = value;
                RaisePropertyChangedEvent(nameof(WNlsf));
            }
        }

        public uint DN
        {
            get => this.dN;
            set
            {
                if (Equals(value, this.dN))
                {
                    return;
                }

                this.dN = value;
                RaisePropertyChangedEvent(nameof(DN));
            }
        }

        public sbyte DeltaTlsf
        {
            get => this.deltaTlsf;
            set
            {
                if (Equals(value, this.deltaTlsf))
                {
                    return;
                }

                this.deltaTlsf = value;
                RaisePropertyChangedEvent(nameof(DeltaTlsf));
            }
        }

        public double A0G
        {
            get => this.a0G;
            set
            {
                if (Equals(value, this.a0G))
                {
                    return;
                }

                this.a0G = value;
                RaisePropertyChangedEvent(nameof(A0G));
            }
        }

        public double A1G
        {
            get => this.a1G;
            set
            {
                if (Equals(value, this.a1G))
                {
                    return;
                }

                this.a1G = value;
                RaisePropertyChangedEvent(nameof(A1G));
            }
        }

        public double A0E
        {
            get => this.a0E;
            set
            {
                if (Equals(value, this.a0E))
                {
                    return;
                }

                this.a0E = value;
                RaisePropertyChangedEvent(nameof(A0E));
            }
        }

        public double A1E
        {
            get => this.a1E;
            set
            {
                if (Equals(value, this.a1E))
                {
                    return;
                }

                this.a1E = value;
                RaisePropertyChangedEvent(nameof(A1E));
            }
        }

        public double A0R
        {
            get => this.a0R;
            set
            {
                if (Equals(value, this.a0R))
                {
                    return;
                }

                this.a0R = value;
                RaisePropertyChangedEvent(nameof(A0R));
            }
        }

        public double A1R
        {
            get => this.a1R;
            set
            {
                if (Equals(value, this.a1R))
                {
                    return;
                }

                this.a1R = value;
                RaisePropertyChangedEvent(nameof(A1R));
            }
        }

        #endregion

        public bool Equals(IBeidouClock other)
        {
            return BeidouClockMetadata.AreEqual(this, other);
        }
    }
}
