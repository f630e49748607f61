namespace Alrinor.Sprout.Dom
{
    using System;
    using System.CodeDom.Compiler;

    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Utility;
    using System.Linq.Expressions;

    using System.Runtime.Serialization;

    /// <summary>
    /// An immutable coordinate reference system.
    /// </summary>
    [Serializable]
    [GeneratedCode( "Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT" )]
    [MetadataType( typeof( CoordinateReferenceSystemMetadata ) )]
    public sealed partial class CoordinateReferenceSystem : DomainObject, ICoordinateReferenceSystem, IEquatable<CoordinateReferenceSystem>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CoordinateReferenceSystem"/> class.
        /// </summary>
        public CoordinateReferenceSystem()
        {
        }

        /// <summary>
        /// Initializes a new writable instance of the <see cref="CoordinateReferenceSystem"/> class that is a copy
        /// of the specified instance.
        /// </summary>
        /// <remarks>
        /// This constructor will create a new modifiable instance - even if <paramref name="other"/> is
        /// unmodifiable. This means it can be used to create modifiable clones.
        /// </remarks>
        /// <param name="other">The instance that should be copied.</param>
        public CoordinateReferenceSystem( CoordinateReferenceSystem other )
        {
            this.CloneFrom( other );
        }

        /// <summary>
        /// Gets or sets the <see cref="GeodeticDatum"/>.
        /// </summary>
        public GeodeticDatumKind GeodeticDatum
        {
            get
            {
                return this.geodeticDatum;
            }
            set
            {
                this.ThrowIfReadOnly();
                this.geodeticDatum = value;
            }
        }

        /// <summary>
        /// Gets or sets the <see cref="CoordinateSystem"/>.
        /// </summary>
        public CoordinateSystemKind CoordinateSystem
        {
            get
            {
                return this.coordinateSystem;
            }
            set
            {
                this.ThrowIfReadOnly();
                this.coordinateSystem = value;
            }
        }

        /// <summary>
        /// Gets or sets the <see cref="HeightKind"/>.
        /// </summary>
        public HeightKind HeightKind
        {
            get
            {
                return this.heightKind;
            }
            set
            {
                this.ThrowIfReadOnly();
                this.heightKind = value;
            }
        }

        /// <summary>
        /// Determines whether the specified <see cref="CoordinateReferenceSystem"/> is equal to the current <see cref="CoordinateReferenceSystem"/>.
        /// </summary>
        /// <remarks>
        /// Checks for referential equality first, then performs type checking and finally, compares the 
        /// per-field values.
        /// </remarks>
        /// <param name="other">
        /// The <see cref="CoordinateReferenceSystem"/> to compare with the current <see cref="CoordinateReferenceSystem"/>.
        /// </param>
        /// <returns>
        /// True if the specified object is equal to the current object; otherwise, false.
        /// </returns>
        public bool Equals( CoordinateReferenceSystem other )
        {
            if( (object)other == null || other.GetType() != this.GetType() )
            {
                return false;
            }

            return EqualsBuilder.AreEqual( this, other );
        }

        /// <inheritdoc/>
        public override bool Equals( object obj )
        {
            return this.Equals( obj as CoordinateReferenceSystem );
        }

#pragma warning disable 1591
        // Documentation removed to avoid duplication
        public bool Equals( ICoordinateReferenceSystem other )
        {
            return CoordinateReferenceSystemMetadata.AreEqual( this, other );
        }
#pragma warning restore 1591

        /// <inheritdoc/>
        public override int GetHashCode()
        {
            return HashCodeBuilder.ComputeHashCode( this, this.GetType().GetHashCode() );
        }

        /// <summary>
        /// Returns an immutable version of this instance. If this instance is already immutable, the method
        /// will return the same instance.
        /// </summary>
        /// <returns>An immutable version of this instance.</returns>
        public CoordinateReferenceSystem AsReadOnly()
        {
            this.MakeReadOnly();
            return this;
        }

        /// <summary>
        /// Makes this instance immutable.
        /// </summary>
        /// <remarks>
        /// Use <see cref="CreateWritableClone"/> to create a modifiable copy.
        /// </remarks>
        public CoordinateReferenceSystem AsConstant()
        {
            this.MakeConstant();
            return this;
        }

        /// <summary>
        /// Creates a new writable clone of this instance.
        /// </summary>
        /// <returns>A new writable clone of this instance.</returns>
        public CoordinateReferenceSystem CreateWritableClone()
        {
            return new CoordinateReferenceSystem( this );
        }

        /// <summary>
        /// Initializes a new writable instance of the <see cref="CoordinateReferenceSystem"/> class that is a copy
        /// of the specified <see cref="ICoordinateReferenceSystem"/> instance.
        /// </summary>
        /// <param name="other">The instance that should be copied.</param>
        public CoordinateReferenceSystem( ICoordinateReferenceSystem other )
        {
            if ( other == null ) throw new ArgumentNullException( $"other" );
            geodeticDatum = other.GeodeticDatum;
            coordinateSystem = other.CoordinateSystem;
            heightKind = other.HeightKind;
        }

        /// <summary>
        /// Gets the Local Cartesian Coordinate Reference System.
        /// </summary>
        public static CoordinateReferenceSystem LocalCartesian
        {
            get { return localCartesian; }
        }

        /// <summary>
        /// Gets the Local Ellipsoidal Coordinate Reference System.
        /// </summary>
        public static CoordinateReferenceSystem LocalEllipsoid
        {
            get { return localEllipsoid; }
        }

        /// <summary>
        /// Gets the Local Grid Coordinate Reference System.
        /// </summary>
        /// <remarks>
        /// This is the Alrinor TPS coordinate system, i.e. the coordinate system whose x-axis points along grid-North.
        /// </remarks>
        public static CoordinateReferenceSystem LocalGrid
        {
            get { return localGrid; }
        }

        /// <summary>
        /// Gets the Local Grid Ellipsoidal Coordinate Reference System.
        /// </summary>
        public static CoordinateReferenceSystem LocalGridEllipsoidal
        {
            get { return localGridEllipsoidal; }
        }

        /// <summary>
        /// Gets the Local Math Grid Coordinate Reference System.
        /// </summary>
        /// <remarks>
        /// This is the Alrinor Captivate coordinate system, i.e. the coordinate system whose x-axis
        /// points east-wards.
        /// </remarks>
        public static CoordinateReferenceSystem LocalMathGrid
        {
            get { return localMathGrid; }
        }

        /// <summary>
        /// Gets the Undefined Coordinate Reference System.
        /// </summary>
        public static CoordinateReferenceSystem Undefined
        {
            get { return undefined; }
        }

        /// <summary>
        /// Gets the Vertical Coordinate Reference System.
        /// </summary>
        public static CoordinateReferenceSystem Vertical
        {
            get { return vertical; }
        }

        /// <summary>
        /// Gets the WGS84 Geographic 2D Ellipsoidal Coordinate Reference System.
        /// </summary>
        public static CoordinateReferenceSystem WGS84
        {
            get { return wgs84; }
        }

        /// <summary>
        /// Gets the WGS84 Geocentric Coordinate Reference System.
        /// </summary>
        public static CoordinateReferenceSystem WGS84Cartesian
        {
            get { return wgs84Cartesian; }
        }

        /// <summary>
        /// Gets a value indicating whether this instance could be valid.
        /// </summary>
        public override bool IsValid
        {
            get
            {
                if ( !base.IsValid )
                {
                    return false;
                }
                else if ( GeodeticDatum == GeodeticDatumKind.Undefined || CoordinateSystem == CoordinateSystemKind.Undefined )
                {
                    return GeodeticDatum == GeodeticDatumKind.Undefined && CoordinateSystem == CoordinateSystemKind.Undefined;
                }
                else if ( GeodeticDatum != GeodeticDatumKind.WGS84 )
                {
                    return true;
                }
                else if ( coordinateSystem == CoordinateSystemKind.Grid )
                {
                    return false;
                }
                else
                {
                    return HeightKind != HeightKind.Orthometric;
                }
            }
        }

        [DataMember(Name = "gd")]
        private GeodeticDatumKind geodeticDatum;

        [DataMember(Name = "cs")]
        private CoordinateSystemKind coordinateSystem;

        [DataMember(Name = "hk")]
        private HeightKind heightKind;

        static CoordinateReferenceSystem()
        {
            var parameter1 = Expression.Parameter( typeof( CoordinateReferenceSystem ), "p" );
            var parameter2 = Expression.Parameter( typeof( CoordinateReferenceSystem ), "p" );

            EqualsBuilder = new EqualsBuilder<CoordinateReferenceSystem>()
                .Include( Expression.Lambda<Func<CoordinateReferenceSystem, GeodeticDatumKind>>( Expression.Property( parameter1, typeof( CoordinateReferenceSystem ).GetMethod( "get_GeodeticDatum", new Type[] {} ) ), parameter1 ) )
                .Include( Expression.Lambda<Func<CoordinateReferenceSystem, CoordinateSystemKind>>( Expression.Property( parameter1, typeof( CoordinateReferenceSystem ).GetMethod( "get_CoordinateSystem", new Type[] {} ) ), parameter1 ) )
                .Include( Expression.Lambda<Func<CoordinateReferenceSystem, HeightKind>>( Expression.Property( parameter1, typeof( CoordinateReferenceSystem ).GetMethod( "get_HeightKind", new Type[] {} ) ), parameter1 ) )

                .Compile();

            HashCodeBuilder = new HashCodeBuilder<CoordinateReferenceSystem>()
                .Include( Expression.Lambda<Func<CoordinateReferenceSystem, GeodeticDatumKind>>( Expression.Property( parameter2, typeof( CoordinateReferenceSystem ).GetMethod( "get_GeodeticDatum", new Type[] {} ) ), parameter2 ) )
                .Include( Expression.Lambda<Func<CoordinateReferenceSystem, CoordinateSystemKind>>( Expression.Property( parameter2, typeof( CoordinateReferenceSystem ).GetMethod( "get_CoordinateSystem", new Type[] {} ) ), parameter2 ) )
                .Include( Expression.Lambda<Func<CoordinateReferenceSystem, HeightKind>>( Expression.Property( parameter2, typeof( CoordinateReferenceSystem ).GetMethod( "get_HeightKind", new Type[] {} ) ), parameter2 ) )

                .Compile();

            localCartesian = new CoordinateReferenceSystem( GeodeticDatumKind.Local, CoordinateSystemKind.Cartesian, HeightKind.Undefined ).AsConstant();
            localEllipsoid = new CoordinateReferenceSystem( GeodeticDatumKind.Local, CoordinateSystemKind.Ellipsoidal, HeightKind.Ellipsoidal ).AsConstant();
            localGrid = new CoordinateReferenceSystem( GeodeticDatumKind.Local, CoordinateSystemKind.Grid, HeightKind.Orthometric ).AsConstant();
            localGridEllipsoidal = new CoordinateReferenceSystem( GeodeticDatumKind.Local, CoordinateSystemKind.Grid, HeightKind.Ellipsoidal ).AsConstant();
            localMathGrid = new CoordinateReferenceSystem( GeodeticDatumKind.Local2, CoordinateSystemKind.Grid, HeightKind.Orthometric ).AsConstant();
            undefined = new CoordinateReferenceSystem( GeodeticDatumKind.Undefined, CoordinateSystemKind.Undefined, HeightKind.Undefined ).AsConstant();
            vertical = new CoordinateReferenceSystem( GeodeticDatumKind.Local, CoordinateSystemKind.Vertical, HeightKind.Orthometric ).AsConstant();
            wgs84 = new CoordinateReferenceSystem( GeodeticDatumKind.WGS84, CoordinateSystemKind.Ellipsoidal, HeightKind.Ellipsoidal ).AsConstant();
            wgs84Cartesian = new CoordinateReferenceSystem( GeodeticDatumKind.WGS84, CoordinateSystemKind.Cartesian, HeightKind.Undefined ).AsConstant();
        }

        static readonly CoordinateReferenceSystem localCartesian;
        static readonly CoordinateReferenceSystem localEllipsoid;
        static readonly CoordinateReferenceSystem localGrid;
        static readonly CoordinateReferenceSystem localGridEllipsoidal;
        static readonly CoordinateReferenceSystem localMathGrid;
        static readonly CoordinateReferenceSystem undefined;
        static readonly CoordinateReferenceSystem vertical;
        static readonly CoordinateReferenceSystem wgs84;
        static readonly CoordinateReferenceSystem wgs84Cartesian;

        static EqualsBuilder<CoordinateReferenceSystem> EqualsBuilder;
        static HashCodeBuilder<CoordinateReferenceSystem> HashCodeBuilder;
    }
}
