namespace Alrinor.Sprout.Dom.Data
{
    using System;
    using System.Linq.Expressions;
    using System.Runtime.Serialization;
    using Alrinor.Sprout.Model;
	using System.CodeDom.Compiler;
    using Alrinor.Sprout.Model.Constraints;
    using Alrinor.Sprout.Utility;

    [Serializable]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
	[MetadataType(typeof(DbxImportOptionsMetadata))]
	public sealed class DbxImportOptions : DomainObject, IDbxImportOptions, IDataOptions, IDateTimeFilterable, IDataFilterable, IMetadataProvider, IEquatable<IDbxImportOptions>, IEquatable<DbxImportOptions>
	{
		[DataMember(Name = "dp")]
		private Boolean importDeletedPoints;

		[DataMember(Name = "dck")]
		private DataContentKind dataContentKind;

		[DataMember(Name = "dfk")]
		private DataFilterKind dataFilterKind;

		[DataMember(Name = "sdt")]
		private DateTime startDateTime;

		[DataMember(Name = "edt")]
		private DateTime endDateTime;

		#region EqualsBuilder

		private static readonly EqualsBuilder<DbxImportOptions> EqualsBuilder;

		#endregion EqualsBuilder

		#region HashCodeBuilder

		private static readonly HashCodeBuilder<DbxImportOptions> HashCodeBuilder;

		#endregion HashCodeBuilder

		#region Constructors

		/// <summary>Initializes a new instance of the class</summary>
		public DbxImportOptions()
		{
			this.importDeletedPoints = true;

			this.dataContentKind = DataContentKind.All;

			this.startDateTime = DateTime.MinValue;

			this.endDateTime = DateTime.MinValue;
		}

		/// <summary>Initializes a new instance of the class as a copy of the given instance</summary>
		/// <param name="other">The instance to copy from</param>
		public DbxImportOptions(DbxImportOptions other)
		{
			this.importDeletedPoints = true;

			this.dataContentKind = DataContentKind.All;

			this.startDateTime = DateTime.MinValue;

			this.endDateTime = DateTime.MinValue;

			CloneFrom(other);
		}

		static DbxImportOptions()
		{
			var importDeletedPointsParam = Expression.Parameter(typeof(DbxImportOptions));
			var dataContentKindParam = Expression.Parameter(typeof(DbxImportOptions));
			var dataFilterKindParam = Expression.Parameter(typeof(DbxImportOptions));
			var startDateTimeParam = Expression.Parameter(typeof(DbxImportOptions));
			var endDateTimeParam = Expression.Parameter(typeof(DbxImportOptions));

			HashCodeBuilder = new HashCodeBuilder<DbxImportOptions>()
				.Include(Expression.Lambda<Func<DbxImportOptions, Boolean>>(Expression.Property(importDeletedPointsParam, typeof(DbxImportOptions).GetProperty("ImportDeletedPoints")), importDeletedPointsParam))
				.Include(Expression.Lambda<Func<DbxImportOptions, DataContentKind>>(Expression.Property(dataContentKindParam, typeof(DbxImportOptions).GetProperty("DataContentKind")), dataContentKindParam))
				.Include(Expression.Lambda<Func<DbxImportOptions, DataFilterKind>>(Expression.Property(dataFilterKindParam, typeof(DbxImportOptions).GetProperty("DataFilterKind")), dataFilterKindParam))
				.Include(Expression.Lambda<Func<DbxImportOptions, DateTime>>(Expression.Property(startDateTimeParam, typeof(DbxImportOptions).GetProperty("StartDateTime")), startDateTimeParam))
				.Include(Expression.Lambda<Func<DbxImportOptions, DateTime>>(Expression.Property(endDateTimeParam, typeof(DbxImportOptions).GetProperty("EndDateTime")), endDateTimeParam))
				.Compile();

			EqualsBuilder = new EqualsBuilder<DbxImportOptions>()
				.Include(Expression.Lambda<Func<DbxImportOptions, Boolean>>(Expression.Property(importDeletedPointsParam, typeof(DbxImportOptions).GetProperty("ImportDeletedPoints")), importDeletedPointsParam))
				.Include(Expression.Lambda<Func<DbxImportOptions, DataContentKind>>(Expression.Property(dataContentKindParam, typeof(DbxImportOptions).GetProperty("DataContentKind")), dataContentKindParam))
				.Include(Expression.Lambda<Func<DbxImportOptions, DataFilterKind>>(Expression.Property(dataFilterKindParam, typeof(DbxImportOptions).GetProperty("DataFilterKind")), dataFilterKindParam))
				.Include(Expression.Lambda<Func<DbxImportOptions, DateTime>>(Expression.Property(startDateTimeParam, typeof(DbxImportOptions).GetProperty("StartDateTime")), startDateTimeParam))
				.Include(Expression.Lambda<Func<DbxImportOptions, DateTime>>(Expression.Property(endDateTimeParam, typeof(DbxImportOptions).GetProperty("EndDateTime")), endDateTimeParam))
				.Compile();
		}

        #endregion Constructors

        #region Properties

        /// <summary>
        /// ImportDeletedPoints Property.
        /// </summary>
        /// <remarks>
        /// Domain:<c>NA</c> Default:<c>true</c> 
		/// </remarks>
        public Boolean ImportDeletedPoints
        {
            get 
            { 
                return this.importDeletedPoints; 
            }

            set
            {
                this.ThrowIfReadOnly();
                this.importDeletedPoints = value;
            }
        }

		/// <summary>
		/// DataContentKind Property.
		/// </summary>
		/// <remarks>
		/// Domain:<c>NA</c> Default:<c>All</c> 
		/// </remarks>
		public DataContentKind DataContentKind
		{
			get
			{
				return this.dataContentKind;
			}

			set
			{
				this.ThrowIfReadOnly();
				this.dataContentKind = value;
			}
		}


		/// <summary>
		/// DataFilterKind Property.
		/// </summary>
		/// <remarks>
		/// Domain:<c>NA</c> Default:<c>None</c> 
		/// </remarks>
		public DataFilterKind DataFilterKind
		{
			get
			{
				return this.dataFilterKind;
			}

			set
			{
				this.ThrowIfReadOnly();
				this.dataFilterKind = value;
			}
		}


		/// <summary>
		/// StartDateTime Property.
		/// </summary>
		/// <remarks>
		/// Domain:<c>Time</c> Default:<c>MinValue</c> 
		/// </remarks>
		public DateTime StartDateTime
		{
			get
			{
				return this.startDateTime;
			}

			set
			{
				this.ThrowIfReadOnly();
				this.startDateTime = value;
			}
		}

		/// <summary>
		/// EndDateTime Property.
		/// </summary>
		/// <remarks>
		/// Domain:<c>Time</c> Default:<c>MinValue</c> 
		/// </remarks>
		public DateTime EndDateTime
		{
			get
			{
				return this.endDateTime;
			}

			set
			{
				this.ThrowIfReadOnly();
				this.endDateTime = value;
			}
		}

        #endregion Properties

        #region Public Methods

        /// <summary>Compares this instance to another instance for equality</summary>
        /// <param name="other">The instance to compare with</param>
        /// <returns>True if the instances are equal, false otherwise</returns>
        public Boolean Equals(DbxImportOptions other)
        {
            return other != null && other.GetType() == this.GetType() && EqualsBuilder.AreEqual(this, other);
        }

        /// <inheritdoc/>
        public override Boolean Equals(Object obj)
        {
            return this.Equals(obj as DbxImportOptions);
        }

	    /// <inheritdoc/>
		public Boolean Equals(IDbxImportOptions other)
		{
			return DbxImportOptionsMetadata.AreEqual(this, other);
		}

        /// <inheritdoc/>
        public override Int32 GetHashCode()
        {
			return HashCodeBuilder.ComputeHashCode(this, this.GetType().GetHashCode());
        }
        #endregion Public Methods

	    /// <inheritdoc/>
	    public DbxImportOptions AsReadOnly()
	    {
		    this.MakeReadOnly();

		    return this;
	    }

	    /// <inheritdoc/>
	    public DbxImportOptions AsConstant()
	    {
		    this.MakeConstant();

		    return this;
	    }

        /// <inheritdoc/>
        public DbxImportOptions CreateWritableClone()
        {
            return new DbxImportOptions(this);
        }
	}
}
