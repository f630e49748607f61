namespace Alrinor.Sprout.Dom.Windows.Gnss
{
    using System;
    using System.CodeDom.Compiler;

    using Alrinor.Sprout.Dom.Gnss;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Model.Windows;

    /// <summary>
    ///   MVVM wrapper for the domain object <see cref="GpsIonoUtc"/>.
    /// <para>
    ///    Source file:  Dom/Gnss/GpsIonoUtc.cs
    /// </para>
    ///
    ///  <para>
    ///   Namespace: <see cref="Gnss" />
    /// </para>
    ///
    /// </summary>
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataType(typeof(GpsIonoUtcMetadata))]
    public class GpsIonoUtcViewModel : SproutDomainViewModel, IGpsIonoUtc
    {
        #region Fields

        private ushort wN;
        private uint toi;
        private ushort utcWN;
        private uint tot;
        private byte dataId;
        private byte pageId;
        private double af0;
        private double af1;
        private short dtls;
        private ushort wnlsf;
        private ushort dn;
        private short dtlsf;
        private double a0;
        private double a1;
        private double a2;
        private double a3;
        private double b0;
        private double b1;
        private double b2;
        private double b3;

        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// CC Constructor
        /// </summary>
        /// <param name="boxedObject">Wrapped <see cref="IGpsIonoUtc"/>for this view model.</param>
        /// <exception cref="ArgumentNullException">Exception is thrown when argument is null.</exception>
        public GpsIonoUtcViewModel(GpsIonoUtc boxedObject)
            : this()
        {
            if (boxedObject == null)
            {
                throw new ArgumentNullException("boxedObject");
            }

            BoxedObject = boxedObject;
        }

        /// <summary>
        /// Empty constructor which is needed for code generation.
        /// It allows the creation of view model instances without having a boxed domain object.
        /// In such cases the property BoxedObject needs to be set manually.
        /// </summary>
        protected GpsIonoUtcViewModel()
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

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets or sets the WN of the MVVM wrapper for <see cref="GpsIonoUtc"/>.
        /// </summary>
        public ushort WN
        {
            get
            {
                return wN;
            }

            set
            {
                if (object.Equals(value, wN))
                {
                    return;
                }

                wN = value;

                RaisePropertyChangedEvent("WN");
            }
        }

        /// <summary>
        /// Gets or sets the Toi of the MVVM wrapper for <see cref="GpsIonoUtc"/>.
        /// </summary>
        public uint Toi
        {
            get
            {
                return toi;
            }

            set
            {
                if (object.Equals(value, toi))
                {
                    return;
                }

                toi = value;

                RaisePropertyChangedEvent("Toi");
            }
        }

        /// <summary>
        /// Gets or sets the UtcWN of the MVVM wrapper for <see cref="GpsIonoUtc"/>.
        /// </summary>
        public ushort UtcWN
        {
            get
            {
                return utcWN;
            }

            set
            {
                if (object.Equals(value, utcWN))
                {
                    return;
                }

                utcWN = value;

                RaisePropertyChangedEvent("UtcWN");
            }
        }

        /// <summary>
        /// Gets or sets the Tot of the MVVM wrapper for <see cref="GpsIonoUtc"/>.
        /// </summary>
        public uint Tot
        {
            get
            {
                return tot;
            }

            set
            {
                if (object.Equals(value, tot))
                {
                    return;
                }

                tot = value;

                RaisePropertyChangedEvent("Tot");
            }
        }

        /// <summary>
        /// Gets or sets the DataId of the MVVM wrapper for <see cref="GpsIonoUtc"/>.
        /// </summary>
        public byte DataId
        {
            get
            {
                return dataId;
            }

            set
            {
                if (object.Equals(value, dataId))
                {
                    return;
                }

                dataId = value;

                RaisePropertyChangedEvent("DataId");
            }
        }

        /// <summary>
        /// Gets or sets the PageId of the MVVM wrapper for <see cref="GpsIonoUtc"/>.
        /// </summary>
        public byte PageId
        {
            get
            {
                return pageId;
            }

            set
            {
                if (object.Equals(value, pageId))
                {
                    return;
                }

                pageId = value;

                RaisePropertyChangedEvent("PageId");
            }
        }

        /// <summary>
        /// Gets or sets the Af0 of the MVVM wrapper for <see cref="GpsIonoUtc"/>.
        /// </summary>
        public double Af0
        {
            get
            {
                return af0;
            }

            set
            {
                if (object.Equals(value, af0))
                {
                    return;
                }

                af0 = value;

                RaisePropertyChangedEvent("Af0");
            }
        }

        /// <summary>
        /// Gets or sets the Af1 of the MVVM wrapper for <see cref="GpsIonoUtc"/>.
        /// </summary>
        public double Af1
        {
            get
            {
                return af1;
            }

            set
            {
                if (object.Equals(value, af1))
                {
                    return;
                }

                af1 = value;

                RaisePropertyChangedEvent("Af1");
            }
        }

        /// <summary>
        /// Gets or sets the Dtls of the MVVM wrapper for <see cref="GpsIonoUtc"/>.
        /// </summary>
        public short Dtls
        {
            get
            {
                return dtls;
            }

            set
            {
                if (object.Equals(value, dtls))
                {
                    return;
                }

                dtls = value;

                RaisePropertyChangedEvent("Dtls");
            }
        }

        /// <summary>
        /// Gets or sets the Wnlsf of the MVVM wrapper for <see cref="GpsIonoUtc"/>.
        /// </summary>
        public ushort Wnlsf
        {
            get
            {
                return wnlsf;
            }

            set
            {
                if (object.Equals(value, wnlsf))
                {
                    return;
                }

                wnlsf = value;

                RaisePropertyChangedEvent("Wnlsf");
            }
        }

        /// <summary>
        /// Gets or sets the Dn of the MVVM wrapper for <see cref="GpsIonoUtc"/>.
        /// </summary>
        public ushort Dn
        {
            get
            {
                return dn;
            }

            set
            {
                if (object.Equals(value, dn))
                {
                    return;
                }

                dn = value;

                RaisePropertyChangedEvent("Dn");
            }
        }

        /// <summary>
        /// Gets or sets the Dtlsf of the MVVM wrapper for <see cref="GpsIonoUtc"/>.
        /// </summary>
        public short Dtlsf
        {
            get
            {
                return dtlsf;
            }

            set
            {
                if (object.Equals(value, dtlsf))
                {
                    return;
                }

                dtlsf = value;

                RaisePropertyChangedEvent("Dtlsf");
            }
        }

        /// <summary>
        /// Gets or sets the A0 of the MVVM wrapper for <see cref="GpsIonoUtc"/>.
        /// </summary>
        public double A0
        {
            get
            {
                return a0;
            }

            set
            {
                if (object.Equals(value, a0))
                {
                    return;
                }

                a0 = value;

                RaisePropertyChangedEvent("A0");
            }
        }

        /// <summary>
        /// Gets or sets the A1 of the MVVM wrapper for <see cref="GpsIonoUtc"/>.
        /// </summary>
        public double A1
        {
            get
            {
                return a1;
            }

            set
            {
                if (object.Equals(value, a1))
                {
                    return;
                }

                a1 = value;

                RaisePropertyChangedEvent("A1");
            }
        }

        /// <summary>
        /// Gets or sets the A2 of the MVVM wrapper for <see cref="GpsIonoUtc"/>.
        /// </summary>
        public double A2
        {
            get
            {
                return a2;
            }

            set
            {
                if (object.Equals(value, a2))
                {
                    return;
                }

                a2 = value;

                RaisePropertyChangedEvent("A2");
            }
        }

        /// <summary>
        /// Gets or sets the A3 of the MVVM wrapper for <see cref="GpsIonoUtc"/>.
        /// </summary>
        public double A3
        {
            get
            {
                return a3;
            }

            set
            {
                if (object.Equals(value, a3))
                {
                    return;
                }

                a3 = value;

                RaisePropertyChangedEvent("A3");
            }
        }

        /// <summary>
        /// Gets or sets the B0 of the MVVM wrapper for <see cref="GpsIonoUtc"/>.
        /// </summary>
        public double B0
        {
            get
            {
                return b0;
            }

            set
            {
                if (object.Equals(value, b0))
                {
                    return;
                }

                b0 = value;

                RaisePropertyChangedEvent("B0");
            }
        }

        /// <summary>
        /// Gets or sets the B1 of the MVVM wrapper for <see cref="GpsIonoUtc"/>.
        /// </summary>
        public double B1
        {
            get
            {
                return b1;
            }

            set
            {
                if (object.Equals(value, b1))
                {
                    return;
                }

                b1 = value;

                RaisePropertyChangedEvent("B1");
            }
        }

        /// <summary>
        /// Gets or sets the B2 of the MVVM wrapper for <see cref="GpsIonoUtc"/>.
        /// </summary>
        public double B2
        {
            get
            {
                return b2;
            }

            set
            {
                if (object.Equals(value, b2))
                {
                    return;
                }

                b2 = value;

                RaisePropertyChangedEvent("B2");
            }
        }

        /// <summary>
        /// Gets or sets the B3 of the MVVM wrapper for <see cref="GpsIonoUtc"/>.
        /// </summary>
        public double B3
        {
            get
            {
                return b3;
            }

            set
            {
                if (object.Equals(value, b3))
                {
                    return;
                }

                b3 = value;

                RaisePropertyChangedEvent("B3");
            }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Performs a equals comparison for the wrapped <see cref="IGpsIonoUtc"/>.
        /// </summary>
        /// <param name="other">Another <see cref="IGpsIonoUtc"/> object.</param>
        /// <returns>true, if the two wrapped objects <see cref="IGpsIonoUtc"/> have equal content.</returns>
        public bool Equals(IGpsIonoUtc other)
        {
            return GpsIonoUtcMetadata.AreEqual(this, other);
        }

        #endregion
    }
}
