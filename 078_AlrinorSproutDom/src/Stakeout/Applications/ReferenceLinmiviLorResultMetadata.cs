namespace Alrinor.Sprout.Dom.Stakeout.Applications
{
	using System;
	using System.Collections.Generic;
	using System.CodeDom.Compiler;
	using Alrinor.Sprout.Utility;
	using System.Linq.Expressions;
	using Alrinor.Sprout.Model;
	using Alrinor.Sprout.Model.Constraints;
	using Alrinor.Sprout.Model.Measures;

	////*
	/// <summary>
	/// Metadata type for domain type <see cref="ReferenceLinmiviLorResult" />.
	/// </summary>
	////*

	[Serializable]
	[GeneratedCode( "Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT" )]

	public sealed class ReferenceLinmiviLorResultMetadata : MetadataObject
	{
		private static Lazy<IDictionary<string,IPropertyMetadata>> properties =
			new Lazy<IDictionary<string,IPropertyMetadata>>( CreateProperties );

		private static EqualsBuilder<IReferenceLinmiviLorResult> EqualsBuilder;

		////*
		/// <summary>
		/// Returns a list of property metadata objects, representing the Dom type's
		/// properties.
		/// </summary>
		////*
		
		public override IDictionary<string, IPropertyMetadata> Properties
		{
			get { return properties.Value; }
		}

		////*
		/// <summary>
		/// Returns the .NET DOM type corresponding to this metadata type instance.
		/// </summary>
		////*
		
		public override Type DomType
		{
			get { return typeof( ReferenceLinmiviLorResult ); }
		}

		////*
		/// <summary>
		/// Returns the .NET interface type to use with operations on the Dom types.
		/// </summary>
		////*
		
		public override Type InterfaceType
		{
			get { return typeof( IReferenceLinmiviLorResult ); }
		}

		static ReferenceLinmiviLorResultMetadata ()
		{
			EqualsBuilder = new EqualsBuilder<IReferenceLinmiviLorResult>()
				.Include( i => i.Offset )
				.Include( i => i.HorizontalDistanceStartPoint )
				.Include( i => i.HorizontalDistanceEndPoint )
				.Include( i => i.SlopeRatio )
				.Include( i => i.SlopeRatioDesign )
				.Include( i => i.HorizontalOffsetHinge )
				.Include( i => i.VerticalOffsetHinge )
				.Include( i => i.SlopeDistanceHinge )
				.Include( i => i.HorizontalDistanceHinge )
				.Include( i => i.HeightDifferenceHinge )
				.Include( i => i.HeightDifferenceSlope )
				.Include( i => i.HorizontalDistancePerpendicular )
				.Include( i => i.HeightDifferenceStart )
				.Include( i => i.HeightDifferencePerpendicular )
				.Include( i => i.DeltaChainage )
				.Include( i => i.BasePoint )
				.Include( i => i.SegmentId )
				.Include( i => i.LineReversed )
				.Compile();
		}

		private static Dictionary<string,IPropertyMetadata> CreateProperties()
		{
			return new Dictionary<string,IPropertyMetadata>(
				TypeMetadataProvider.Instance.GetMergedProperties(
					new[] { typeof( PointStakeoutResult ) } ) )
			{
				{ "Offset", new PropertyMetadata<IReferenceLinmiviLorResult,double>( 
					"Offset", 
					new Distance(), 
					/* no constraint */ CheckedConstraints<double>.Empty, 
					/* no constraint */ EnforcedConstraints<double>.Empty, 
					/* is read-only */ false )
				},
				{ "HorizontalDistanceStartPoint", new PropertyMetadata<IReferenceLinmiviLorResult,double>( 
					"HorizontalDistanceStartPoint", 
					new Distance(), 
					/* no constraint */ CheckedConstraints<double>.Empty, 
					/* no constraint */ EnforcedConstraints<double>.Empty, 
					/* is read-only */ false )
				},
				{ "HorizontalDistanceEndPoint", new PropertyMetadata<IReferenceLinmiviLorResult,double>( 
					"HorizontalDistanceEndPoint", 
					new Distance(), 
					/* no constraint */ CheckedConstraints<double>.Empty, 
					/* no constraint */ EnforcedConstraints<double>.Empty, 
					/* is read-only */ false )
				},
				{ "SlopeRatio", new PropertyMetadata<IReferenceLinmiviLorResult,double>( 
					"SlopeRatio", 
					null, 
					/* no constraint */ CheckedConstraints<double>.Empty, 
					/* no constraint */ EnforcedConstraints<double>.Empty, 
					/* is read-only */ false )
				},
				{ "SlopeRatioDesign", new PropertyMetadata<IReferenceLinmiviLorResult,double>( 
					"SlopeRatioDesign", 
					null, 
					/* no constraint */ CheckedConstraints<double>.Empty, 
					/* no constraint */ EnforcedConstraints<double>.Empty, 
					/* is read-only */ false )
				},
				{ "HorizontalOffsetHinge", new PropertyMetadata<IReferenceLinmiviLorResult,double>( 
					"HorizontalOffsetHinge", 
					new Distance(), 
					/* no constraint */ CheckedConstraints<double>.Empty, 
					/* no constraint */ EnforcedConstraints<double>.Empty, 
					/* is read-only */ false )
				},
				{ "VerticalOffsetHinge", new PropertyMetadata<IReferenceLinmiviLorResult,double>( 
					"VerticalOffsetHinge", 
					new Distance(), 
					/* no constraint */ CheckedConstraints<double>.Empty, 
					/* no constraint */ EnforcedConstraints<double>.Empty, 
					/* is read-only */ false )
				},
				{ "SlopeDistanceHinge", new PropertyMetadata<IReferenceLinmiviLorResult,double>( 
					"SlopeDistanceHinge", 
					new Distance(), 
					/* no constraint */ CheckedConstraints<double>.Empty, 
					/* no constraint */ EnforcedConstraints<double>.Empty, 
					/* is read-only */ false )
				},
				{ "HorizontalDistanceHinge", new PropertyMetadata<IReferenceLinmiviLorResult,double>( 
					"HorizontalDistanceHinge", 
					new Distance(), 
					/* no constraint */ CheckedConstraints<double>.Empty, 
					/* no constraint */ EnforcedConstraints<double>.Empty, 
					/* is read-only */ false )
				},
				{ "HeightDifferenceHinge", new PropertyMetadata<IReferenceLinmiviLorResult,double>( 
					"HeightDifferenceHinge", 
					new Distance(), 
					/* no constraint */ CheckedConstraints<double>.Empty, 
					/* no constraint */ EnforcedConstraints<double>.Empty, 
					/* is read-only */ false )
				},
				{ "HeightDifferenceSlope", new PropertyMetadata<IReferenceLinmiviLorResult,double>( 
					"HeightDifferenceSlope", 
					new Distance(), 
					/* no constraint */ CheckedConstraints<double>.Empty, 
					/* no constraint */ EnforcedConstraints<double>.Empty, 
					/* is read-only */ false )
				},
				{ "HorizontalDistancePerpendicular", new PropertyMetadata<IReferenceLinmiviLorResult,double>( 
					"HorizontalDistancePerpendicular", 
					new Distance(), 
					/* no constraint */ CheckedConstraints<double>.Empty, 
					/* no constraint */ EnforcedConstraints<double>.Empty, 
					/* is read-only */ false )
				},
				{ "HeightDifferenceStart", new PropertyMetadata<IReferenceLinmiviLorResult,double>( 
					"HeightDifferenceStart", 
					new Distance(), 
					/* no constraint */ CheckedConstraints<double>.Empty, 
					/* no constraint */ EnforcedConstraints<double>.Empty, 
					/* is read-only */ false )
				},
				{ "HeightDifferencePerpendicular", new PropertyMetadata<IReferenceLinmiviLorResult,double>( 
					"HeightDifferencePerpendicular", 
					new Distance(), 
					/* no constraint */ CheckedConstraints<double>.Empty, 
					/* no constraint */ EnforcedConstraints<double>.Empty, 
					/* is read-only */ false )
				},
				{ "DeltaChainage", new PropertyMetadata<IReferenceLinmiviLorResult,double>( 
					"DeltaChainage", 
					new Distance(), 
					/* no constraint */ CheckedConstraints<double>.Empty, 
					/* no constraint */ EnforcedConstraints<double>.Empty, 
					/* is read-only */ false )
				},
				{ "BasePoint", new PropertyMetadata<IReferenceLinmiviLorResult,IPosition>( 
					"BasePoint", 
					new Ordinate(), 
					/* no constraint */ CheckedConstraints<IPosition>.Empty, 
					/* no constraint */ EnforcedConstraints<IPosition>.Empty, 
					/* is read-only */ false )
				},
				{ "SegmentId", new PropertyMetadata<IReferenceLinmiviLorResult,int>( 
					"SegmentId", 
					null, 
					/* no constraint */ CheckedConstraints<int>.Empty, 
					/* no constraint */ EnforcedConstraints<int>.Empty, 
					/* is read-only */ false )
				},
				{ "LineReversed", new PropertyMetadata<IReferenceLinmiviLorResult,bool>( 
					"LineReversed", 
					null, 
					/* no constraint */ CheckedConstraints<bool>.Empty, 
					/* no constraint */ EnforcedConstraints<bool>.Empty, 
					/* is read-only */ false )
				}
			};
		}

		////**
		/// <summary>
		/// Performs a deep comparison of two <see cref="IReferenceLinmiviLorResult" /> objects for
		/// equality, including the properties of <see cref="IPointStakeoutResult" />.
		/// </summary>
		////**

		public static bool AreEqual( IReferenceLinmiviLorResult a, IReferenceLinmiviLorResult b )
		{
			return EqualsBuilder.AreInterfaceEqual( a, b )
				&& PointStakeoutResultMetadata.AreEqual( a, b );
		}

		////*
		/// <summary>
		/// Compares two objects as <see cref="IReferenceLinmiviLorResult" /> instances.
		/// </summary>
		////*

		public override bool AreInterfaceEqual ( object a, object b )
		{
			return AreEqual( a as IReferenceLinmiviLorResult, b as IReferenceLinmiviLorResult );
		}
	}
}
