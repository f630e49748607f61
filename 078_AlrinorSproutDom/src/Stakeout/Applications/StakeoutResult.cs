using System;
using System.CodeDom.Compiler;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Constraints;
using Alrinor.Sprout.Model.Measures;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Dom.Stakeout.Applications {
	[Serializable]
	[GeneratedCode( "Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT" )]
	[MetadataType( typeof(StakeoutResultMetadata) )]
	public abstract class StakeoutResult : DomainObject, IStakeoutResult, IMetadataProvider, IEquatable<IStakeoutResult>, IEquatable<StakeoutResult> {
		protected StakeoutResult() {
		}

		protected StakeoutResult( StakeoutResult other ) {
			this.CloneFrom( other );
		}

		private static readonly EqualsBuilder<StakeoutResult>     EqualsBuilder;
		private static readonly HashCodeBuilder<StakeoutResult>   HashCodeBuilder;

		static StakeoutResult() {
			HashCodeBuilder	= new HashCodeBuilder<StakeoutResult>().Compile();
			EqualsBuilder	= new EqualsBuilder<StakeoutResult>().Compile();
		}

		public bool Equals( StakeoutResult other ) {
			if ( (object)other == null || other.GetType() != GetType() )
				return false;
			return EqualsBuilder.AreEqual( this, other );
		}

		public override bool Equals( object obj ) {
			return Equals( obj as StakeoutResult );
		}

		public bool Equals( IStakeoutResult other ) {
			return StakeoutResultMetadata.AreEqual( this, other );
		}

		public override int GetHashCode() {
			return HashCodeBuilder.ComputeHashCode( this, GetType().GetHashCode() );
		}
	}

	[Serializable]
	[GeneratedCode( "Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT" )]
	public sealed class StakeoutResultMetadata : MetadataObject {
		private static readonly Lazy<System.Collections.Generic.IDictionary<string, IPropertyMetadata>>  properties;

		public override System.Collections.Generic.IDictionary<string, IPropertyMetadata> Properties {
			get { return properties.Value; }
		}

		public override Type DomType {
			get { return typeof(StakeoutResult); }
		}

		public override Type InterfaceType {
			get { return typeof(IStakeoutResult); }
		}

		private static readonly EqualsBuilder<IStakeoutResult>  EqualsBuilder = new EqualsBuilder<IStakeoutResult>();

		static StakeoutResultMetadata()
		{
			properties = new Lazy<System.Collections.Generic.IDictionary<string, IPropertyMetadata>>(CreateProperties);
		}

		public static bool AreEqual( IStakeoutResult a, IStakeoutResult b ) {
			return EqualsBuilder.AreInterfaceEqual( a, b );
		}

		public override bool AreInterfaceEqual( object a, object b ) {
			return AreEqual( a as IStakeoutResult, b as IStakeoutResult );
		}

		private static System.Collections.Generic.Dictionary<string, IPropertyMetadata> CreateProperties() {
			return new System.Collections.Generic.Dictionary<string, IPropertyMetadata>();
		}
	}

	[Serializable]
	[GeneratedCode( "Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT" )]
	public sealed class ReferenceLineStakeoutResultMetadata : MetadataObject {
		private static readonly Lazy<System.Collections.Generic.IDictionary<string, IPropertyMetadata>>  properties;
		private static readonly EqualsBuilder<IReferenceLineStakeoutResult>  EqualsBuilder;

		static ReferenceLineStakeoutResultMetadata() {
			properties = new Lazy<System.Collections.Generic.IDictionary<string, IPropertyMetadata>>( CreateProperties );

			var builder	= new EqualsBuilder<IReferenceLineStakeoutResult>();

			{ var _x_	= System.Linq.Expressions.Expression.Parameter( typeof(IReferenceLineStakeoutResult), "x" ); builder = builder.Include( System.Linq.Expressions.Expression.Lambda<System.Func<IReferenceLineStakeoutResult, double>>( System.Linq.Expressions.Expression.Property( _x_, typeof(IReferenceLineStakeoutResult).GetMethod( "get_DesignOffsetAcross", new Type[] {} ) ), _x_ ) ); }
		
			{ var _x_	= System.Linq.Expressions.Expression.Parameter( typeof(IReferenceLineStakeoutResult), "x" ); builder = builder.Include( System.Linq.Expressions.Expression.Lambda<System.Func<IReferenceLineStakeoutResult, double>>( System.Linq.Expressions.Expression.Property( _x_, typeof(IReferenceLineStakeoutResult).GetMethod( "get_DesignOffsetAlongStart", new Type[] {} ) ), _x_ ) ); }
		
			{ var _x_	= System.Linq.Expressions.Expression.Parameter( typeof(IReferenceLineStakeoutResult), "x" ); builder = builder.Include( System.Linq.Expressions.Expression.Lambda<System.Func<IReferenceLineStakeoutResult, double>>( System.Linq.Expressions.Expression.Property( _x_, typeof(IReferenceLineStakeoutResult).GetMethod( "get_DesignOffsetAlongEnd", new Type[] {} ) ), _x_ ) ); }
		
			{ var _x_	= System.Linq.Expressions.Expression.Parameter( typeof(IReferenceLineStakeoutResult), "x" ); builder = builder.Include( System.Linq.Expressions.Expression.Lambda<System.Func<IReferenceLineStakeoutResult, double>>( System.Linq.Expressions.Expression.Property( _x_, typeof(IReferenceLineStakeoutResult).GetMethod( "get_DesignOffsetHeight", new Type[] {} ) ), _x_ ) ); }
		
			{ var _x_	= System.Linq.Expressions.Expression.Parameter( typeof(IReferenceLineStakeoutResult), "x" ); builder = builder.Include( System.Linq.Expressions.Expression.Lambda<System.Func<IReferenceLineStakeoutResult, string>>( System.Linq.Expressions.Expression.Property( _x_, typeof(IReferenceLineStakeoutResult).GetMethod( "get_DesignPointHorizontalType", new Type[] {} ) ), _x_ ) ); }
		
			{ var _x_	= System.Linq.Expressions.Expression.Parameter( typeof(IReferenceLineStakeoutResult), "x" ); builder = builder.Include( System.Linq.Expressions.Expression.Lambda<System.Func<IReferenceLineStakeoutResult, string>>( System.Linq.Expressions.Expression.Property( _x_, typeof(IReferenceLineStakeoutResult).GetMethod( "get_DesignPointVerticalType", new Type[] {} ) ), _x_ ) ); }
		
			EqualsBuilder	= builder.Compile();
		}

		public override System.Collections.Generic.IDictionary<string, IPropertyMetadata> Properties {
			get { return properties.Value; }
		}

		public override Type DomType {
			get { return typeof(ReferenceLineStakeoutResult); }
		}

		public override Type InterfaceType {
			get { return typeof(IReferenceLineStakeoutResult); }
		}

		public static bool AreEqual( IReferenceLineStakeoutResult a, IReferenceLineStakeoutResult b ) {
			return EqualsBuilder.AreInterfaceEqual( a, b ) && ReferenceLinmiviLorResultMetadata.AreEqual( a, b );
		}

		public override bool AreInterfaceEqual( object a, object b ) {
			return AreEqual( a as IReferenceLineStakeoutResult, b as IReferenceLineStakeoutResult );
		}

		private static System.Collections.Generic.Dictionary<string, IPropertyMetadata> CreateProperties() {
			return new System.Collections.Generic.Dictionary<string, IPropertyMetadata>( TypeMetadataProvider.Instance.GetMergedProperties( typeof(IReferenceLinmiviLorResult) ) ) {
					{"DesignOffsetAcross", new PropertyMetadata<IReferenceLineStakeoutResult, double>( "DesignOffsetAcross", new Distance(), CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false)},
					{"DesignOffsetAlongEnd", new PropertyMetadata<IReferenceLineStakeoutResult, double>( "DesignOffsetAlongEnd", new Distance(), CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false)},
					{"DesignOffsetAlongStart", new PropertyMetadata<IReferenceLineStakeoutResult, double>( "DesignOffsetAlongStart", new Distance(), CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false)},
					{"DesignOffsetHeight", new PropertyMetadata<IReferenceLineStakeoutResult, double>( "DesignOffsetHeight", new Distance(), CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false)},
					{"DesignPointHorizontalType", new PropertyMetadata<IReferenceLineStakeoutResult, string>( "DesignPointHorizontalType", null, CheckedConstraints<string>.Empty, EnforcedConstraints<string>.Empty, false)},
					{"DesignPointVerticalType", new PropertyMetadata<IReferenceLineStakeoutResult, string>( "DesignPointVerticalType", null, CheckedConstraints<string>.Empty, EnforcedConstraints<string>.Empty, false)},
				};
		}
	}
}
