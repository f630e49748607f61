using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Runtime.Serialization;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Model;

namespace Alrinor.Sprout.Dom.Gnss
{
    /// <summary>
    /// Represents GNSS virtual reference station information.
    /// </summary>
    [MetadataType(typeof(GNSSVRSInfoMetadata))]
    [System.CodeDom.Compiler.GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [Serializable]
    public sealed class GNSSVRSInfo : DomainObject, IGNSSVRSInfo, IMetadataProvider, IEquatable<IGNSSVRSInfo>, IEquatable<GNSSVRSInfo>
    {
        /// <summary>
        /// Returns true if two GNSSVRSInfo objects are equal.
        /// </summary>
        private static EqualsBuilder<GNSSVRSInfo> EqualsBuilder;

        /// <summary>
        /// Returns the hash code of GNSSVRSInfo.
        /// </summary>
        private static HashCodeBuilder<GNSSVRSInfo> HashCodeBuilder;

        [DataMember(Name = "dp")]
        private String _dataProvider;

        [DataMember(Name = "cr")]
        private String _creator;

        [DataMember(Name = "msn")]
        private String _masterSiteName;

        [DataMember(Name = "msp")]
        private IPosition _masterSitePosition;

        [DataMember(Name = "asn")]
        private List<String> _auxiliarySiteNames;

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the GNSSVRSInfo class.
        /// </summary>
        public GNSSVRSInfo()
            : base()
        {
        }

        /// <summary>
        /// Initializes a new instance of the GNSSVRSInfo class from another one.
        /// </summary>
        /// <param name="other">The other instance from which new instance is initialized.</param>
        public GNSSVRSInfo(GNSSVRSInfo other)
            : base()
        {
            CloneFrom(other);
        }

        /// <summary>
        /// Static GNSSVRSInfo constructor.
        /// </summary>
        static GNSSVRSInfo()
        {
            var equalsBuilder = new EqualsBuilder<GNSSVRSInfo>();
            equalsBuilder = equalsBuilder.Include(d => d.DataProvider);
            equalsBuilder = equalsBuilder.Include(d => d.Creator);
            equalsBuilder = equalsBuilder.Include(d => d.MasterSiteName);
            equalsBuilder = equalsBuilder.Include(d => d.MasterSitePosition);
            equalsBuilder = equalsBuilder.Include(d => d.AuxiliarySiteNames);
            EqualsBuilder = equalsBuilder.Compile();
            var hashCodeBuilder = new HashCodeBuilder<GNSSVRSInfo>();
            hashCodeBuilder = hashCodeBuilder.Include(d => d.DataProvider);
            hashCodeBuilder = hashCodeBuilder.Include(d => d.Creator);
            hashCodeBuilder = hashCodeBuilder.Include(d => d.MasterSiteName);
            hashCodeBuilder = hashCodeBuilder.Include(d => d.MasterSitePosition);
            hashCodeBuilder = hashCodeBuilder.Include(d => d.AuxiliarySiteNames);
            HashCodeBuilder = hashCodeBuilder.Compile();
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets Dataprovider.
        /// </summary>
        public String DataProvider
        {
            get { return _dataProvider; }
            set
            {
                ThrowIfReadOnly();
                _dataProvider = value;
            }
        }

        /// <summary>
        /// Gets or sets Data Creator.
        /// </summary>
        public String Creator
        {
            get { return _creator; }
            set
            {
                ThrowIfReadOnly();
                _creator = value;
            }
        }

        /// <summary>
        /// Gets or sets Master Site Name.
        /// </summary>
        public String MasterSiteName
        {
            get { return _masterSiteName; }
            set
            {
                ThrowIfReadOnly();
                _masterSiteName = value;
            }
        }

        /// <summary>
        /// Gets or sets Master Site Position.
        /// </summary>
        public IPosition MasterSitePosition
        {
            get { return _masterSitePosition; }
            set
            {
                ThrowIfReadOnly();
                _masterSitePosition = value;
            }
        }

        /// <summary>
        /// Gets or sets list of Auxiliary Site Names.
        /// </summary>
        public List<String> AuxiliarySiteNames
        {
            get { return _auxiliarySiteNames; }
            set
            {
                ThrowIfReadOnly();
                _auxiliarySiteNames = value;
            }
        }

        #endregion

        #region GNSSVRSInfo Members

        /// <summary>
        /// 	<para>
        /// Returns a value indicating whether this instance is equal to a specified <see cref="global::Alrinor.Sprout.Dom.Gnss.GNSSVRSInfo"/> instance.
        /// </para>
        /// </summary>
        /// <param name="other">An <see cref="global::Alrinor.Sprout.Dom.Gnss.GNSSVRSInfo"/> instance to compare to this instance.</param>
        /// <returns>	<para>
        /// true if <paramref name="other"/> has the same value as this instance; otherwise, false.
        /// </para> </returns>
        public bool Equals(GNSSVRSInfo other)
        {
            if (ReferenceEquals(other, null))
            {
                return false;
            }
            else if (other.GetType() != this.GetType())
            {
                return false;
            }
            return EqualsBuilder.AreEqual(this, other);
        }

        /// <summary>
        /// Returns a value indicating whether this instance is equal to a specified <see cref="global::System.Object"/> instance.
        /// </summary>
        /// <param name="obj">A <see cref="global::System.Object"/> instance to compare to this instance.</param>
        /// <returns>
        ///   <para>
        ///     true if <paramref name="obj"/> has the same value as this instance; otherwise, false.
        ///   </para>
        /// </returns>
        public override bool Equals(Object obj)
        {
            return Equals(obj as GNSSVRSInfo);
        }

        /// <summary>
        /// Returns a value indicating whether this instance is equal to a specified <see cref="global::Alrinor.Sprout.Dom.Gnss.IGNSSVRSInfo"/> instance.
        /// </summary>
        /// <param name="other">An <see cref="global::Alrinor.Sprout.Dom.Gnss.IGNSSVRSInfo"/> instance to compare to this instance.</param>
        /// <returns>
        ///   <para>
        ///     true if <paramref name="other"/> has the same value as this instance; otherwise, false.
        ///   </para>
        /// </returns>
        public bool Equals(IGNSSVRSInfo other)
        {
            return GNSSVRSInfoMetadata.AreEqual(this, other);
        }

        /// <summary>
        /// Returns the hash code for this instance.
        /// </summary>
        /// <returns>
        ///   <para>
        /// A 32-bit signed integer that is the hash code for this instance.
        /// </para>
        /// </returns>
        public override int GetHashCode()
        {
            return HashCodeBuilder.ComputeHashCode(this, this.GetType().GetHashCode());
        }

        /// <summary>
        /// Sets the object to the read-only state.
        /// </summary>
        /// <returns>
        ///   <para>
        /// The current <see cref="global::Alrinor.Sprout.Dom.Gnss.GNSSVRSInfo"/>.
        /// </para>
        /// </returns>
        public GNSSVRSInfo AsReadOnly()
        {
            this.MakeReadOnly();
            return this;
        }

        /// <summary>
        /// Sets the object to the constant state.
        /// </summary>
        /// <returns>
        ///   <para>
        /// The current <see cref="global::Alrinor.Sprout.Dom.Gnss.GNSSVRSInfo"/>.
        /// </para>
        /// </returns>
        public GNSSVRSInfo AsConstant()
        {
            this.MakeConstant();
            return this;
        }

        /// <summary>
        /// Creates a read/write instance of the current object.
        /// </summary>
        /// <returns>
        ///   <para>
        /// The read/write instance.
        /// </para>
        /// </returns>
        public GNSSVRSInfo CreateWritableClone()
        {
            return new GNSSVRSInfo(this);
        }

        #endregion
    }
}
