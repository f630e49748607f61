using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Runtime.Serialization;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Constraints;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Dom.Scanning
{
    /// <summary>
    /// This class is automatically generated. Customizing this file is not recommended. 
    /// <p>
    /// Use mutable <see cref="IScanParameters"/> interface to constrain read access to the wrapped instance. 
    /// </p>
    /// </summary>
    [Serializable]
    [MetadataType( typeof( ScanParametersMetadata ) )]
    [GeneratedCode( "Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT" )]
	public sealed class ScanParameters: DomainObject, IScanParameters, IMetadataProvider, IEquatable<IScanParameters>, IEquatable<ScanParameters>
	{
        private static EqualsBuilder<ScanParameters> EqualsBuilder;

        private static HashCodeBuilder<ScanParameters> HashCodeBuilder;

        [DataMember( Name = "sk" )]
        private ScanKind scanKind;

        [DataMember( Name = "sm" )]
        private ScanMode scanMode;

        [DataMember( Name = "sd" )]
        private ScanDirection scanDirection;

        [DataMember( Name = "sr" )]
        private ScanRate scanRate;

        [DataMember( Name = "sdfs" )]
        private ScanDistanceFilterKind scanDistanceFilterKind;

        [DataMember( Name = "sv" )]
        private double scanVelocity;

        [DataMember( Name = "SDP" )]
        private System.Collections.Generic.List<IScanDefinitionPoint> scanDefinitionPoints;

        [DataMember( Name = "hr" )]
        private double horizontalResolution;

        [DataMember( Name = "vr" )]
        private double verticalResolution;

        [DataMember( Name = "fdr" )]
        private Alrinor.Sprout.Math.Vector2D filterDistanceRange;

        [DataMember( Name = "od" )]
        private double objectDistance;

        [DataMember( Name = "pr" )]
        private int pointReduction;

		public ScanParameters()
		{
			scanVelocity = System.Double.NaN;

			horizontalResolution = System.Double.NaN;

			verticalResolution = System.Double.NaN;

			objectDistance = System.Double.NaN;

		}

		public ScanParameters( ScanParameters other )
		{
			scanVelocity = System.Double.NaN;

			horizontalResolution = System.Double.NaN;

			verticalResolution = System.Double.NaN;

			objectDistance = System.Double.NaN;

			CloneFrom( other );
		}


        /// <summary>
        /// Gets or sets scan kind.
        /// </summary>
		public ScanKind ScanKind 
		{
			get { return scanKind; }
			set
			{
				ThrowIfReadOnly();
				scanKind = value;
			}

		}

        /// <summary>
        /// Gets or sets scan mode.
        /// </summary>
		public ScanMode ScanMode 
		{
			get { return scanMode; }
			set
			{
				ThrowIfReadOnly();
				scanMode = value;
			}

		}

        /// <summary>
        /// Gets or sets scan direction.
        /// </summary>
		public ScanDirection ScanDirection 
		{
			get { return scanDirection; }
			set
			{
				ThrowIfReadOnly();
				scanDirection = value;
			}

		}

        /// <summary>
        /// Gets or sets scan rate.
        /// </summary>
		public ScanRate ScanRate 
		{
			get { return scanRate; }
			set
			{
				ThrowIfReadOnly();
				scanRate = value;
			}

		}

        /// <summary>
        /// Gets or sets scan distance filter kind.
        /// </summary>
		public ScanDistanceFilterKind ScanDistanceFilterKind 
		{
			get { return scanDistanceFilterKind; }
			set
			{
				ThrowIfReadOnly();
				scanDistanceFilterKind = value;
			}

		}

        /// <summary>
        /// Gets or sets scan velocity.
        /// </summary>
		public double ScanVelocity 
		{
			get { return scanVelocity; }
			set
			{
				ThrowIfReadOnly();
				scanVelocity = value;
			}

		}

        /// <summary>
        /// Gets or sets list of scan definition points.
        /// </summary>
		public System.Collections.Generic.List<IScanDefinitionPoint> ScanDefinitionPoints 
		{
			get { return scanDefinitionPoints; }
			set
			{
				ThrowIfReadOnly();
				scanDefinitionPoints = value;
			}

		}

        /// <summary>
        /// Gets or sets scan horizontal resolution.
        /// </summary>
		public double HorizontalResolution 
		{
			get { return horizontalResolution; }
			set
			{
				ThrowIfReadOnly();
				DoubleWrapConstraint.Ensure( ref value, 0, 2.0 * System.Math.PI );

				horizontalResolution = value;
			}

		}

        /// <summary>
        /// Gets or sets scan vertical resolution.
        /// </summary>
		public double VerticalResolution 
		{
			get { return verticalResolution; }
			set
			{
				ThrowIfReadOnly();
				DoubleWrapConstraint.Ensure( ref value, 0, 2.0 * System.Math.PI );

				verticalResolution = value;
			}

		}

        /// <summary>
        /// Gets or sets distance range used by scan distance filter.
        /// </summary>
		public Alrinor.Sprout.Math.Vector2D FilterDistanceRange 
		{
			get { return filterDistanceRange; }
			set
			{
				ThrowIfReadOnly();
				filterDistanceRange = value;
			}

		}

        /// <summary>
        /// Gets or sets distance of object being scanned.
        /// </summary>
        public double ObjectDistance 
		{
			get { return objectDistance; }
			set
			{
				ThrowIfReadOnly();
				PositiveConstraint<double>.ThrowIfNotSatisfied( value );

				objectDistance = value;
			}

		}

        /// <summary>
        /// Gets or sets the point reduction.
        /// </summary>
		public int PointReduction 
		{
			get { return pointReduction; }
			set
			{
				ThrowIfReadOnly();
				pointReduction = value;
			}

		}

 

        /// <inheritdoc />
        public bool Equals( ScanParameters other )
        {
            if( ReferenceEquals( null, other ) )
                return false;

            if( other.GetType() != GetType() )
                return false;

            return EqualsBuilder.AreEqual( this, other );
        }

        /// <inheritdoc />
        public override bool Equals( object obj )
        {
            return Equals( obj as ScanParameters );
        }

        /// <inheritdoc />
        public bool Equals( IScanParameters other )
        {
            return ScanParametersMetadata.AreEqual( this, other );
        }

        /// <inheritdoc />
        public override int GetHashCode()
        {
            return HashCodeBuilder.ComputeHashCode( this, GetType().GetHashCode() );
        }

        /// <inheritdoc />
        public ScanParameters AsReadOnly()
        {
            MakeReadOnly();

            return this;
        }

        /// <inheritdoc />
        public ScanParameters AsConstant()
        {
            MakeConstant();

            return this;
        }

        /// <inheritdoc />
        public ScanParameters CreateWritableClone()
        {
            return new ScanParameters( this );
        }

        // class constructor
        static ScanParameters()
        {
            var equalsBuilder = new EqualsBuilder<ScanParameters>();

            var p = Expression.Parameter( typeof( ScanParameters ), "p" );
	        equalsBuilder = equalsBuilder.Include( Expression.Lambda<Func<ScanParameters, ScanKind>>(
	            Expression.Property( p, typeof( ScanParameters ).GetMethod( "get_ScanKind" ) ), p ) );
	        p = Expression.Parameter( typeof( ScanParameters ), "p" );
	        equalsBuilder = equalsBuilder.Include( Expression.Lambda<Func<ScanParameters, ScanMode>>(
	            Expression.Property( p, typeof( ScanParameters ).GetMethod( "get_ScanMode" ) ), p ) );
	        p = Expression.Parameter( typeof( ScanParameters ), "p" );
	        equalsBuilder = equalsBuilder.Include( Expression.Lambda<Func<ScanParameters, ScanDirection>>(
	            Expression.Property( p, typeof( ScanParameters ).GetMethod( "get_ScanDirection" ) ), p ) );
	        p = Expression.Parameter( typeof( ScanParameters ), "p" );
	        equalsBuilder = equalsBuilder.Include( Expression.Lambda<Func<ScanParameters, ScanRate>>(
	            Expression.Property( p, typeof( ScanParameters ).GetMethod( "get_ScanRate" ) ), p ) );
	        p = Expression.Parameter( typeof( ScanParameters ), "p" );
	        equalsBuilder = equalsBuilder.Include( Expression.Lambda<Func<ScanParameters, ScanDistanceFilterKind>>(
	            Expression.Property( p, typeof( ScanParameters ).GetMethod( "get_ScanDistanceFilterKind" ) ), p ) );
	        p = Expression.Parameter( typeof( ScanParameters ), "p" );
	        equalsBuilder = equalsBuilder.Include( Expression.Lambda<Func<ScanParameters, double>>(
	            Expression.Property( p, typeof( ScanParameters ).GetMethod( "get_ScanVelocity" ) ), p ) );
	        p = Expression.Parameter( typeof( ScanParameters ), "p" );
	        equalsBuilder = equalsBuilder.Include( Expression.Lambda<Func<ScanParameters, double>>(
	            Expression.Property( p, typeof( ScanParameters ).GetMethod( "get_HorizontalResolution" ) ), p ) );
	        p = Expression.Parameter( typeof( ScanParameters ), "p" );
	        equalsBuilder = equalsBuilder.Include( Expression.Lambda<Func<ScanParameters, double>>(
	            Expression.Property( p, typeof( ScanParameters ).GetMethod( "get_VerticalResolution" ) ), p ) );
	        p = Expression.Parameter( typeof( ScanParameters ), "p" );
	        equalsBuilder = equalsBuilder.Include( Expression.Lambda<Func<ScanParameters, Vector2D>>(
	            Expression.Property( p, typeof( ScanParameters ).GetMethod( "get_FilterDistanceRange" ) ), p ) );
	        p = Expression.Parameter( typeof( ScanParameters ), "p" );
	        equalsBuilder = equalsBuilder.Include( Expression.Lambda<Func<ScanParameters, double>>(
	            Expression.Property( p, typeof( ScanParameters ).GetMethod( "get_ObjectDistance" ) ), p ) );
	        p = Expression.Parameter( typeof( ScanParameters ), "p" );
	        equalsBuilder = equalsBuilder.Include( Expression.Lambda<Func<ScanParameters, int>>(
	            Expression.Property( p, typeof( ScanParameters ).GetMethod( "get_PointReduction" ) ), p ) );
            EqualsBuilder = equalsBuilder.Compile();

            var hashCodeBuilder = new HashCodeBuilder<ScanParameters>();

            p = Expression.Parameter( typeof( ScanParameters ), "p" );
	        hashCodeBuilder = hashCodeBuilder.Include( Expression.Lambda<Func<ScanParameters, ScanKind>>(
	            Expression.Property( p, typeof( ScanParameters ).GetMethod( "get_ScanKind" ) ), p ) );
	        p = Expression.Parameter( typeof( ScanParameters ), "p" );
	        hashCodeBuilder = hashCodeBuilder.Include( Expression.Lambda<Func<ScanParameters, ScanMode>>(
	            Expression.Property( p, typeof( ScanParameters ).GetMethod( "get_ScanMode" ) ), p ) );
	        p = Expression.Parameter( typeof( ScanParameters ), "p" );
	        hashCodeBuilder = hashCodeBuilder.Include( Expression.Lambda<Func<ScanParameters, ScanDirection>>(
	            Expression.Property( p, typeof( ScanParameters ).GetMethod( "get_ScanDirection" ) ), p ) );
	        p = Expression.Parameter( typeof( ScanParameters ), "p" );
	        hashCodeBuilder = hashCodeBuilder.Include( Expression.Lambda<Func<ScanParameters, ScanRate>>(
	            Expression.Property( p, typeof( ScanParameters ).GetMethod( "get_ScanRate" ) ), p ) );
	        p = Expression.Parameter( typeof( ScanParameters ), "p" );
	        hashCodeBuilder = hashCodeBuilder.Include( Expression.Lambda<Func<ScanParameters, ScanDistanceFilterKind>>(
	            Expression.Property( p, typeof( ScanParameters ).GetMethod( "get_ScanDistanceFilterKind" ) ), p ) );
	        p = Expression.Parameter( typeof( ScanParameters ), "p" );
	        hashCodeBuilder = hashCodeBuilder.Include( Expression.Lambda<Func<ScanParameters, double>>(
	            Expression.Property( p, typeof( ScanParameters ).GetMethod( "get_ScanVelocity" ) ), p ) );
	        p = Expression.Parameter( typeof( ScanParameters ), "p" );
	        hashCodeBuilder = hashCodeBuilder.Include( Expression.Lambda<Func<ScanParameters, double>>(
	            Expression.Property( p, typeof( ScanParameters ).GetMethod( "get_HorizontalResolution" ) ), p ) );
	        p = Expression.Parameter( typeof( ScanParameters ), "p" );
	        hashCodeBuilder = hashCodeBuilder.Include( Expression.Lambda<Func<ScanParameters, double>>(
	            Expression.Property( p, typeof( ScanParameters ).GetMethod( "get_VerticalResolution" ) ), p ) );
	        p = Expression.Parameter( typeof( ScanParameters ), "p" );
	        hashCodeBuilder = hashCodeBuilder.Include( Expression.Lambda<Func<ScanParameters, Vector2D>>(
	            Expression.Property( p, typeof( ScanParameters ).GetMethod( "get_FilterDistanceRange" ) ), p ) );
	        p = Expression.Parameter( typeof( ScanParameters ), "p" );
	        hashCodeBuilder = hashCodeBuilder.Include( Expression.Lambda<Func<ScanParameters, double>>(
	            Expression.Property( p, typeof( ScanParameters ).GetMethod( "get_ObjectDistance" ) ), p ) );
	        p = Expression.Parameter( typeof( ScanParameters ), "p" );
	        hashCodeBuilder = hashCodeBuilder.Include( Expression.Lambda<Func<ScanParameters, int>>(
	            Expression.Property( p, typeof( ScanParameters ).GetMethod( "get_PointReduction" ) ), p ) );
            HashCodeBuilder = hashCodeBuilder.Compile();
        }
    }
}
