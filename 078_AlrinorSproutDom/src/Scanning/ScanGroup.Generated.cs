namespace Alrinor.Sprout.Dom.Scanning
{
    using System;
    using System.Collections.Generic;
    using System.Xml.Serialization;
    using System.Runtime.Serialization;
    using Alrinor.Sprout.Utility;
    using Alrinor.Sprout.Extensions;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Geometry;
    using Alrinor.Sprout.Math;
    using Alrinor.Sprout.Media;
    using Alrinor.Sprout.Dom.Features;
    using Alrinor.Sprout.Dom.Scanning;
    
    /// <summary>
    /// PUBLIC CLASS ScanGroup represents a specific SCAN GROUP.
    /// </summary>
    /// 
    /// <remarks>
    /// <para>
    /// <para>This class has methods that allow users to add a new <see cref = "IScan" /> object to the collection.</para>
    /// </para>
    /// <para>
    /// This class uses equality based on value equality. To get a reference equality, see <see cref="DomainObject.AreSameObject"/>.
    /// </para>
    /// </remarks>
    /// 
    /// <seealso cref="IScanGroup"/>
    /// <seealso cref="ScanGroupMetadata"/>
    /// <seealso cref="Groupable"/>
    [Serializable]
    [MetadataTypeAttribute(typeof(ScanGroupMetadata))]
    [System.CodeDom.Compiler.GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public sealed class ScanGroup : Groupable, IScanGroup, IEquatable<IScanGroup>, IEquatable<ScanGroup>
    {
        private static readonly EqualsBuilder<ScanGroup> EqualsBuilder =
            new EqualsBuilder<ScanGroup>()
                .Include(_ => _.Name)
                .Include(_ => _.Description)
                .Include(_ => _.DateTime)
                .Compile();
        
        private static readonly HashCodeBuilder<ScanGroup> HashCodeBuilder =
            new HashCodeBuilder<ScanGroup>()
                .Include(_ => _.Name)
                .Include(_ => _.Description)
                .Include(_ => _.DateTime)
                .Compile();
    
        #region Constructors
        /// <summary>
        /// PUBLIC ScanGroup empty CONSTRUCTOR
        /// </summary>
        public ScanGroup()
            : base()
        {
            scans = new List<IScan>();
        }
        
        /// <summary>
        /// PUBLIC ScanGroup copy CONSTRUCTOR
        /// </summary>
        public ScanGroup(ScanGroup other)
        {
            scans = new List<IScan>();
            CloneFrom(other);
        }
        #endregion Constructors
    
        #region Fields
        /// <summary>
        /// Stores the name of the scan group.
        /// </summary>
        [DataMember(Name = "n")]
        private string name;
        
        /// <summary>
        /// Stores the description of the scan group.
        /// </summary>
        [DataMember(Name = "d")]
        private string description;
        
        /// <summary>
        /// Stores the last modified date time of the scan group.
        /// </summary>
        [DataMember(Name = "dt")]
        private DateTime dateTime;
        
        /// <summary>
        /// Stores the list of scans.
        /// </summary>
        [DataMember(Name="S")]
        private List<IScan> scans;
        #endregion Fields

        #region Public Properties
        /// <summary>
        /// Gets and sets the NAME.
        /// </summary>
        public string Name
        {
            get
            {
                return name;
            }
            set
            {
                ThrowIfReadOnly();
                name = value;
            }
        }
        
        /// <summary>
        /// Gets and sets the DESCRIPTION.
        /// </summary>
        public string Description
        {
            get
            {
                return description;
            }
            set
            {
                ThrowIfReadOnly();
                description = value;
            }
        }
        
        /// <summary>
        /// Gets and sets the DATE TIME.
        /// </summary>
        public DateTime DateTime
        {
            get
            {
                return dateTime;
            }
            set
            {
                ThrowIfReadOnly();
                dateTime = value;
            }
        }
        
        /// <summary>
        /// Gets and sets the SCANS.
        /// </summary>
        public List<IScan> Scans
        {
            get
            {
                return scans;
            }
            private set
            {
                ThrowIfReadOnly();
                scans = value;
            }
        }
        #endregion Public Properties
    
        #region Public Methods
        /// <summary>
        /// PUBLIC METHOD to add scan.
        /// </summary>
        public void Add(IScan scan)
        {
            if (scan == null) throw new ArgumentNullException("scan");
            scans.Add(scan);
        }
        
    	/// <inheritdoc/>
        public bool Equals(ScanGroup other)
        {
            if (!base.Equals(other)) return false;
            
            return EqualsBuilder.AreEqual(this, other);
        }
        
        /// <summary>
        /// Indicates whether the object is equal to another.
        /// </summary>
        public override bool Equals(object obj)
        {
            return Equals(obj as ScanGroup);
        }
        
        /// <inheritdoc/>
        public bool Equals(IScanGroup other)
        {
            return ScanGroupMetadata.AreEqual(this, other);
        }
    
        /// <summary>
        /// Hashcode method.
        /// </summary>
        public override int GetHashCode()
        {
            return HashCodeBuilder.ComputeHashCode(this, base.GetHashCode());
        }
        
        /// <summary>
        /// Makes this <see cref="ScanGroup" /> read only.
        /// </summary>
        /// <returns>This is a convenience method that allows immutable collections to be instantiated inline.</returns>
        public ScanGroup AsReadOnly()
        {
            MakeReadOnly();
            return this;
        }
        
        /// <summary>
        /// Makes this <see cref="ScanGroup" /> constant.
        /// </summary>
        /// <returns>This is a convenience method that allows constant collections to be instantiated inline.</returns>
        public ScanGroup AsConstant()
        {
            MakeConstant();
        
            return this;
        }
        
        /// <summary>
        /// Creates a write-enabled clone of this ScanGroup
        /// </summary>
        /// <returns>Clone of this ScanGroup.</returns>
        public ScanGroup CreateWritableClone()
        {
            return new ScanGroup(this);
        }
        #endregion Public Methods
        
        #region Change Notifications
        #endregion Change Notifications
    }
}
