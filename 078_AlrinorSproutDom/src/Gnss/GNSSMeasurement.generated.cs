using System;
using System.CodeDom.Compiler;
using System.Linq.Expressions;
using System.Runtime.Serialization;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Dom.Gnss
{
    /// <summary>
    ///   Generated class for GNSS measurements.
    /// </summary>
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [Serializable]
    [MetadataType(typeof(GNSSMeasurementMetadata))]
    public class GNSSMeasurement : Measurement, IGNSSMeasurement
    {
        #region constructors

	/// <summary>
        ///   Create a new instance of <see cref="GNSSMeasurement"/>.
        /// </summary>
        public GNSSMeasurement()
		: base()
        {
		this.dX = Double.NaN;
		this.dY = Double.NaN;
		this.dZ = Double.NaN;
        }

        /// <summary>
        ///   Create a copy of an existing <see cref="GNSSMeasurement"/> object.
        /// </summary>
        public GNSSMeasurement(GNSSMeasurement other)
        {
		this.dX = Double.NaN;
		this.dY = Double.NaN;
		this.dZ = Double.NaN;
            CloneFrom(other);
        }
        #endregion constructors
	/// <summary>
        /// <para>Null if not specified.
        /// </para>
        /// <pre>
        /// Metadata:
        ///   Optional: true
        /// </pre>
        /// </summary>
	[DataMember(Name="so")]
	private GPSTime startOfOccupation;

        /// <summary>
        ///   Start of occupation. Can be null.
        ///   Unit: <see cref="GNSSMeasurementMetadata.StartOfOccupationUnit"/> (<see cref="GNSSMeasurementMetadata.StartOfOccupation"/>).
        /// </summary>
	public GPSTime StartOfOccupation
	{
		get
		{
			return this.startOfOccupation;
		}
		set
		{
			ThrowIfReadOnly();
			this.startOfOccupation = value;
		}
	}

        /// <summary>
        /// <para>Null if not specified.
        /// </para>
        /// <pre>
        /// Metadata:
        ///   Optional: true
        /// </pre>
        /// </summary>
	private double dX;

        /// <summary>
        ///   DX baseline in WGS84 reference frame. Can be <code>NaN</code>.
        ///   Unit: <see cref="GNSSMeasurementMetadata.DXUnit"/> (<see cref="GNSSMeasurementMetadata.DX"/>).
        /// </summary>
	public double DX
	{
		get
		{
			return this.dX;
		}
		set
		{
			ThrowIfReadOnly();
			this.dX = value;
		}
	}

        /// <summary>
        /// <para>Null if not specified.
        /// </para>
        /// <pre>
        /// Metadata:
        ///   Optional: true
        /// </pre>
        /// </summary>
	private double dY;

        /// <summary>
        ///   DY baseline in WGS84 reference frame. Can be <code>NaN</code>.
        ///   Unit: <see cref="GNSSMeasurementMetadata.DYUnit"/> (<see cref="GNSSMeasurementMetadata.DY"/>).
        /// </summary>
	public double DY
	{
		get
		{
			return this.dY;
		}
		set
		{
			ThrowIfReadOnly();
			this.dY = value;
		}
	}

        /// <summary>
        /// <para>Null if not specified.
        /// </para>
        /// <pre>
        /// Metadata:
        ///   Optional: true
        /// </pre>
        /// </summary>
	private double dZ;

        /// <summary>
        ///   DZ baseline in WGS84 reference frame. Can be <code>NaN</code>.
        ///   Unit: <see cref="GNSSMeasurementMetadata.DZUnit"/> (<see cref="GNSSMeasurementMetadata.DZ"/>).
        /// </summary>
	public double DZ
	{
		get
		{
			return this.dZ;
		}
		set
		{
			ThrowIfReadOnly();
			this.dZ = value;
		}
	}

        /// <summary>
        /// <para>null if not specified.
        /// </para>
        /// <pre>
        /// Metadata:
        ///   Optional: true
        /// </pre>
        /// </summary>
        /// <exclude>true</exclude>
	[DataMember(Name="Q")]
	private IQuality quality;

        /// <summary>
        ///   Indicates the quality of the point derived from this measurement.
        /// </summary>
	public IQuality Quality
	{
		get
		{
			return this.quality;
		}
		set
		{
			ThrowIfReadOnly();
			this.quality = value;
		}
	}

        /// <summary>
        /// <para>Null if not specified.
        /// </para>
        /// <pre>
        /// Metadata:
        ///   Optional: true
        /// </pre>
        /// </summary>
	[DataMember(Name="bf")]
	private GNSSBaselineFlags baselineFlags;

        /// <summary>
        ///   Describes the quality of the computed baseline.
        /// </summary>
	public GNSSBaselineFlags BaselineFlags
	{
		get
		{
			return this.baselineFlags;
		}
		set
		{
			ThrowIfReadOnly();
			this.baselineFlags = value;
		}
	}

        /// <summary>
        /// <para>null if not specified
        /// </para>
        /// <pre>
        /// Metadata:
        ///   Optional: true
        /// </pre>
        /// </summary>
	[DataMember(Name="su")]
	private SatelliteSystem systemUsed;

        /// <summary>
        ///   Describes which satellite systems were used when processing this measurement, where applicable.
        /// </summary>
	public SatelliteSystem SystemUsed
	{
		get
		{
			return this.systemUsed;
		}
		set
		{
			ThrowIfReadOnly();
			this.systemUsed = value;
		}
	}

        /// <summary>
        /// <para>null if not specified
        /// </para>
        /// <pre>
        /// Metadata:
        ///   Optional: true
        /// </pre>
        /// </summary>
	[DataMember(Name="suf")]
	private SatelliteSystem systemUsedToFix;

        /// <summary>
        ///   Describes which satellite systems were used to compute the checked position, and is applicable for both static survey and RTK.
        ///   This is a subset of SystemsUsed.
        /// </summary>
	public SatelliteSystem SystemUsedToFix
	{
		get
		{
			return this.systemUsedToFix;
		}
		set
		{
			ThrowIfReadOnly();
			this.systemUsedToFix = value;
		}
	}

        /// <summary>
        /// <para>null if not specified
        /// </para>
        /// <pre>
        /// Metadata:
        ///   Optional: true
        /// </pre>
        /// </summary>
	[DataMember(Name="pt")]
	private PositionKind positionKind;

        /// <summary>
        ///   Describes how the position, if measured, was computed.
        /// </summary>
	public PositionKind PositionKind
	{
		get
		{
			return this.positionKind;
		}
		set
		{
			ThrowIfReadOnly();
			this.positionKind = value;
		}
	}

        /// <summary>
        /// <para>Null if not specified
        /// </para>
        /// <pre>
        /// Metadata:
        ///   Optional: true
        /// </pre>
        /// </summary>
	[DataMember(Name="fq")]
	private FrequencyBand frequencyBand;

        /// <summary>
        ///   Frequency band the satellite position is valid for.
        /// </summary>
	public FrequencyBand FrequencyBand
	{
		get
		{
			return this.frequencyBand;
		}
		set
		{
			ThrowIfReadOnly();
			this.frequencyBand = value;
		}
	}

        #region code

        /// <inheritdoc/>
        public override Boolean Equals(Object obj)
        {
            return Equals(obj as GNSSMeasurement);
        }

        /// <inheritdoc/>
         public Boolean Equals(GNSSMeasurement other)
         {
             return base.Equals(other) && EqualsBuilder.AreEqual(this, other);
         }

         /// <inheritdoc/>
         public Boolean Equals(IGNSSMeasurement other)
         {
             return GNSSMeasurementMetadata.AreEqual(this, other);
         }

        /// <inheritdoc/>
        public override Int32 GetHashCode()
        {
            return HashCodeBuilder.ComputeHashCode(this, base.GetHashCode());
        }


        #endregion code
#region hierarchy
        /// <inheritdoc/>
        public override ISetup Source
        {
            get
            {
                return base.Source;
            }
            set
            {
                if (value is IGNSSInstrumentSetup == false)
                {
                    throw new ArgumentException(ExceptionTexts.GNSSMeasurementHierarchy);
                }
                base.Source = value;
            }
        }
        /// <inheritdoc/>
        public override ISetup Target
        {
            get
            {
                return base.Target;
            }
            set
            {
                if (value is IGNSSInstrumentSetup == false && value is IGNSSTarget == false)
                {
                    throw new ArgumentException(ExceptionTexts.GNSSMeasurementHierarchy);
                }
                base.Target = value;
            }
        }
#endregion hierarchy

        #region gen

        private static EqualsBuilder<GNSSMeasurement> EqualsBuilder;
        private static HashCodeBuilder<GNSSMeasurement> HashCodeBuilder;
        static GNSSMeasurement()
        {
            var eqBuilder = new EqualsBuilder<GNSSMeasurement>();

		ParameterExpression p0;
		p0 = Expression.Parameter(typeof(GNSSMeasurement),"x");




			eqBuilder = eqBuilder.Include(Expression.Lambda<Func<GNSSMeasurement, GPSTime>>(Expression.Property(p0, typeof(GNSSMeasurement).GetMethod("get_StartOfOccupation")), p0));


		p0 = Expression.Parameter(typeof(GNSSMeasurement),"x");
		eqBuilder = eqBuilder.Include(Expression.Lambda<Func<GNSSMeasurement, Double>>(Expression.Property(p0, typeof(GNSSMeasurement).GetMethod("get_DX")), p0));


		p0 = Expression.Parameter(typeof(GNSSMeasurement),"x");
		eqBuilder = eqBuilder.Include(Expression.Lambda<Func<GNSSMeasurement, Double>>(Expression.Property(p0, typeof(GNSSMeasurement).GetMethod("get_DY")), p0));


		p0 = Expression.Parameter(typeof(GNSSMeasurement),"x");
		eqBuilder = eqBuilder.Include(Expression.Lambda<Func<GNSSMeasurement, Double>>(Expression.Property(p0, typeof(GNSSMeasurement).GetMethod("get_DZ")), p0));


		p0 = Expression.Parameter(typeof(GNSSMeasurement),"x");
		eqBuilder = eqBuilder.Include(Expression.Lambda<Func<GNSSMeasurement, SatelliteSystem>>(Expression.Property(p0, typeof(GNSSMeasurement).GetMethod("get_SystemUsed")), p0));


		p0 = Expression.Parameter(typeof(GNSSMeasurement),"x");
		eqBuilder = eqBuilder.Include(Expression.Lambda<Func<GNSSMeasurement, SatelliteSystem>>(Expression.Property(p0, typeof(GNSSMeasurement).GetMethod("get_SystemUsedToFix")), p0));


		p0 = Expression.Parameter(typeof(GNSSMeasurement),"x");
			eqBuilder = eqBuilder.Include(Expression.Lambda<Func<GNSSMeasurement, PositionKind>>(Expression.Property(p0, typeof(GNSSMeasurement).GetMethod("get_PositionKind")), p0));


		p0 = Expression.Parameter(typeof(GNSSMeasurement),"x");
		EqualsBuilder = eqBuilder.Include(Expression.Lambda<Func<GNSSMeasurement, FrequencyBand>>(Expression.Property(p0, typeof(GNSSMeasurement).GetMethod("get_FrequencyBand")), p0)).Compile();
            var hashBuilder = new HashCodeBuilder<GNSSMeasurement>();

		ParameterExpression p1;
		p1 = Expression.Parameter(typeof(GNSSMeasurement),"x");

		hashBuilder = hashBuilder.Include(Expression.Lambda<Func<GNSSMeasurement, GPSTime>>(Expression.Property(p1, typeof(GNSSMeasurement).GetMethod("get_StartOfOccupation")), p1));


		p1 = Expression.Parameter(typeof(GNSSMeasurement),"x");
		hashBuilder = hashBuilder.Include(Expression.Lambda<Func<GNSSMeasurement, Double>>(Expression.Property(p1, typeof(GNSSMeasurement).GetMethod("get_DX")), p1));


		p1 = Expression.Parameter(typeof(GNSSMeasurement),"x");
		hashBuilder = hashBuilder.Include(Expression.Lambda<Func<GNSSMeasurement, Double>>(Expression.Property(p1, typeof(GNSSMeasurement).GetMethod("get_DY")), p1));


		p1 = Expression.Parameter(typeof(GNSSMeasurement),"x");
		hashBuilder = hashBuilder.Include(Expression.Lambda<Func<GNSSMeasurement, Double>>(Expression.Property(p1, typeof(GNSSMeasurement).GetMethod("get_DZ")), p1));


		p1 = Expression.Parameter(typeof(GNSSMeasurement),"x");
		hashBuilder = hashBuilder.Include(Expression.Lambda<Func<GNSSMeasurement, SatelliteSystem>>(Expression.Property(p1, typeof(GNSSMeasurement).GetMethod("get_SystemUsed")), p1));


		p1 = Expression.Parameter(typeof(GNSSMeasurement),"x");
		hashBuilder = hashBuilder.Include(Expression.Lambda<Func<GNSSMeasurement, SatelliteSystem>>(Expression.Property(p1, typeof(GNSSMeasurement).GetMethod("get_SystemUsedToFix")), p1));


		p1 = Expression.Parameter(typeof(GNSSMeasurement),"x");
			hashBuilder = hashBuilder.Include(Expression.Lambda<Func<GNSSMeasurement, PositionKind>>(Expression.Property(p1, typeof(GNSSMeasurement).GetMethod("get_PositionKind")), p1));


		p1 = Expression.Parameter(typeof(GNSSMeasurement),"x");
		HashCodeBuilder = hashBuilder.Include(Expression.Lambda<Func<GNSSMeasurement, FrequencyBand>>(Expression.Property(p1, typeof(GNSSMeasurement).GetMethod("get_FrequencyBand")), p1)).Compile();
        }

        #endregion gen
    }
}
