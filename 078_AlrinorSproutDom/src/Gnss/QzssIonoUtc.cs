using System;
using System.CodeDom.Compiler;
using System.Diagnostics.CodeAnalysis;
using System.Linq.Expressions;
using System.Runtime.Serialization;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Dom.Gnss
{
    /// <summary>
    /// QZSS ionospheric and UTC data.
    /// </summary> 
    [Serializable]
    [SuppressMessage ("Microsoft.Maintainability","CA1506:AvoidExcessiveClassCoupling")]
    [MetadataType (typeof(QzssIonoUtcMetadata))]
    [GeneratedCode ("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public sealed class QzssIonoUtc : DomainObject, IQzssIonoUtc, IEquatable<IQzssIonoUtc>, IEquatable<QzssIonoUtc>
    {
        private static EqualsBuilder<QzssIonoUtc> EqualsBuilder;
        private static HashCodeBuilder<QzssIonoUtc> HashCodeBuilder;

        static QzssIonoUtc ()
        {
            EqualsBuilder = new EqualsBuilder<QzssIonoUtc> ()
                .Include (o => o.WN)
                .Include (o => o.Tow)
                .Include (o => o.UtcWN)
                .Include (o => o.Tot)
                .Include (o => o.Af0)
                .Include (o => o.Af1)
                .Include (o => o.Dtls)
                .Include (o => o.Wnlsf)
                .Include (o => o.Dn)
                .Include (o => o.Dtlsf)
                .Include (o => o.A0)
                .Include (o => o.A1)
                .Include (o => o.A2)
                .Include (o => o.A3)
                .Include (o => o.B0)
                .Include (o => o.B1)
                .Include (o => o.B2)
                .Include (o => o.B3)
                .Compile ();

            HashCodeBuilder = new HashCodeBuilder<QzssIonoUtc> ()
                .Include (o => o.WN)
                .Include (o => o.Tow)
                .Include (o => o.UtcWN)
                .Include (o => o.Tot)
                .Include (o => o.Af0)
                .Include (o => o.Af1)
                .Include (o => o.Dtls)
                .Include (o => o.Wnlsf)
                .Include (o => o.Dn)
                .Include (o => o.Dtlsf)
                .Include (o => o.A0)
                .Include (o => o.A1)
                .Include (o => o.A2)
                .Include (o => o.A3)
                .Include (o => o.B0)
                .Include (o => o.B1)
                .Include (o => o.B2)
                .Include (o => o.B3)
                .Compile ();
        }

        /// <summary>
        /// Creates a new instance of <see cref="QzssIonoUtc"/>.
        /// </summary>
        /// <remarks>
        /// <para>The new instance is <b>not</b> read-only.</para>
        /// </remarks>
        public QzssIonoUtc () : base ()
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


        /// <summary>
        /// Copy constructor
        /// </summary>
        /// <remarks>
        /// <para>The new instance is <b>not</b> read-only.</para>
        /// </remarks>
        public QzssIonoUtc (QzssIonoUtc other) : base ()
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
            CloneFrom (other);
        }
        #region value properties
        /// <summary>Gets or sets the <see cref="WN"/>.</summary>
        [DataMember (Name = "wn")]
        private UInt16 wN;
        public UInt16 WN
        {
            get
            {
                return wN;
            }
            set
            {
                ThrowIfReadOnly ();
                wN = value;
            }
        }

        /// <summary>Gets or sets the <see cref="Tow"/>.</summary>
        [DataMember (Name = "tow")]
        private UInt32 tow;
        public UInt32 Tow
        {
            get
            {
                return tow;
            }
            set
            {
                ThrowIfReadOnly ();
                tow = value;
            }
        }

        /// <summary>Gets or sets the <see cref="UtcWN"/>.</summary>
        [DataMember (Name = "utcwn")]
        private UInt16 utcWN;
        public UInt16 UtcWN
        {
            get
            {
                return utcWN;
            }
            set
            {
                ThrowIfReadOnly ();
                utcWN = value;
            }
        }

        /// <summary>Gets or sets the <see cref="Tot"/>.</summary>
        [DataMember (Name = "tot")]
        private UInt32 tot;
        public UInt32 Tot
        {
            get
            {
                return tot;
            }
            set
            {
                ThrowIfReadOnly ();
                tot = value;
            }
        }

        /// <summary>Gets or sets the <see cref="Af0"/>.</summary>
        [DataMember (Name = "af0")]
        private double af0;
        public double Af0
        {
            get
            {
                return af0;
            }
            set
            {
                ThrowIfReadOnly ();
                af0 = value;
            }
        }

        /// <summary>Gets or sets the <see cref="Af1"/>.</summary>
        [DataMember (Name = "af1")]
        private double af1;
        public double Af1
        {
            get
            {
                return af1;
            }
            set
            {
                ThrowIfReadOnly ();
                af1 = value;
            }
        }

        /// <summary>Gets or sets the <see cref="Dtls"/>.</summary>
        [DataMember (Name = "dtls")]
        private Int16 dtls;
        public Int16 Dtls
        {
            get
            {
                return dtls;
            }
            set
            {
                ThrowIfReadOnly ();
                dtls = value;
            }
        }

        /// <summary>Gets or sets the <see cref="Wnlsf"/>.</summary>
        [DataMember (Name = "wnlsf")]
        private UInt16 wnlsf;
        public UInt16 Wnlsf
        {
            get
            {
                return wnlsf;
            }
            set
            {
                ThrowIfReadOnly ();
                wnlsf = value;
            }
        }

        /// <summary>Gets or sets the <see cref="Dn"/>.</summary>
        [DataMember (Name = "dn")]
        private UInt16 dn;
        public UInt16 Dn
        {
            get
            {
                return dn;
            }
            set
            {
                ThrowIfReadOnly ();
                dn = value;
            }
        }

        /// <summary>Gets or sets the <see cref="Dtlsf"/>.</summary>
        [DataMember (Name = "dtlsf")]
        private Int16 dtlsf;
        public Int16 Dtlsf
        {
            get
            {
                return dtlsf;
            }
            set
            {
                ThrowIfReadOnly ();
                dtlsf = value;
            }
        }

        /// <summary>Gets or sets the <see cref="A0"/>.</summary>
        [DataMember (Name = "a0")]
        private double a0;
        public double A0
        {
            get
            {
                return a0;
            }
            set
            {
                ThrowIfReadOnly ();
                a0 = value;
            }
        }

        /// <summary>Gets or sets the <see cref="A1"/>.</summary>
        [DataMember (Name = "a1")]
        private double a1;
        public double A1
        {
            get
            {
                return a1;
            }
            set
            {
                ThrowIfReadOnly ();
                a1 = value;
            }
        }

        /// <summary>Gets or sets the <see cref="A2"/>.</summary>
        [DataMember (Name = "a2")]
        private double a2;
        public double A2
        {
            get
            {
                return a2;
            }
            set
            {
                ThrowIfReadOnly ();
                a2 = value;
            }
        }

        /// <summary>Gets or sets the <see cref="A3"/>.</summary>
        [DataMember (Name = "a3")]
        private double a3;
        public double A3
        {
            get
            {
                return a3;
            }
            set
            {
                ThrowIfReadOnly ();
                a3 = value;
            }
        }

        /// <summary>Gets or sets the <see cref="B0"/>.</summary>
        [DataMember (Name = "b0")]
        private double b0;
        public double B0
        {
            get
            {
                return b0;
            }
            set
            {
                ThrowIfReadOnly ();
                b0 = value;
            }
        }

        /// <summary>Gets or sets the <see cref="B1"/>.</summary>
        [DataMember (Name = "b1")]
        private double b1;
        public double B1
        {
            get
            {
                return b1;
            }
            set
            {
                ThrowIfReadOnly ();
                b1 = value;
            }
        }

        /// <summary>Gets or sets the <see cref="B2"/>.</summary>
        [DataMember (Name = "b2")]
        private double b2;
        public double B2
        {
            get
            {
                return b2;
            }
            set
            {
                ThrowIfReadOnly ();
                b2 = value;
            }
        }

        /// <summary>Gets or sets the <see cref="B3"/>.</summary>
        [DataMember (Name = "b3")]
        private double b3;
        public double B3
        {
            get
            {
                return b3;
            }
            set
            {
                ThrowIfReadOnly ();
                b3 = value;
            }
        }
        #endregion value properties

        #region IEquatable
        /// <summary>
        /// Standard implementation of generic IEquatable interface.
        /// Also indicates that this class has value-semantics.
        /// </summary>
        public bool Equals (QzssIonoUtc other)
        {
            if (other == null)
            {
                return false;
            }
            else if (GetType () != other.GetType ())
            {
                return false;
            }
            else
            {
                return EqualsBuilder.AreEqual ((QzssIonoUtc)this, other);
            }
        }

        /// <summary>
        /// Standard implementation of non-generic IEquatable interface (via <see cref="object"/>).
        /// </summary>
        /// <remarks>
        /// <para>
        /// Because <see cref="QzssIonoUtc"/> implements generic IEquatable,
        /// the method <see cref="object.Equals(object)"/> is overridden without being overloaded.
        /// </para>
        /// </remarks>
        public override bool Equals (object obj)
        {
            return Equals (obj as QzssIonoUtc);
        }

        /// <summary>
        /// Equality member for <see cref="IQzssIonoUtc"/> implementations.
        /// </summary>
        public bool Equals (IQzssIonoUtc other)
        {
            return QzssIonoUtcMetadata.AreEqual (this, other);
        }
        #endregion

        #region hash code
        /// <summary>
        /// Standard hash code implementation.
        /// </summary>
        public override int GetHashCode ()
        {
            return HashCodeBuilder.ComputeHashCode (this, GetType ().GetHashCode ());
        }
        #endregion hash code

        #region copy methods
        public QzssIonoUtc AsReadOnly ()
        {
            MakeReadOnly ();
            return this;
        }

        public QzssIonoUtc AsConstant ()
        {
            MakeConstant ();
            return this;
        }
        #endregion copy methods

        #region clone
        public QzssIonoUtc CreateWritableClone ()
        {
            return new QzssIonoUtc (this);
        }
        #endregion clone
    }
}
