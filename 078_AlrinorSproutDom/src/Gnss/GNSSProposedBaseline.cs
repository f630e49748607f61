using System;
using System.Runtime.Serialization;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Dom.Gnss
{
	/// <summary>Represents the result of a base line processing for a measurement between two GNSS instrument setups.</summary>
	[Serializable]
	[MetadataType(typeof (GNSSProposedBaselineMetadata))]
	[System.CodeDom.Compiler.GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
	public class GNSSProposedBaseline : DomainObject, IGNSSProposedBaseline, Identifyable, IMetadataProvider, IEquatable<IGNSSProposedBaseline>, IEquatable<GNSSProposedBaseline>
	{
		[DataMember(Name = "x")]
		private string xid;
		
		/// <summary>Represents the unique identifier for this measurement.</summary>
		/// <remarks>Should not be used for lookups in the pool.</remarks>
		public string Id
		{
			get => this.xid;
			private set => this.xid = value;
		}

		private static readonly EqualsBuilder<GNSSProposedBaseline> EqualsBuilder;
		private static readonly HashCodeBuilder<GNSSProposedBaseline> HashCodeBuilder;
		
		/// <summary>Creates a new <see cref="GNSSProposedBaseline" />.</summary>
		/// <param name="source">The source setup.</param>
		/// <param name="target">The target setup.</param>
		/// <exception cref="ArgumentNullException">Parameter <paramref name="source" /> or <paramref name="target" /> is null.</exception>
		public static GNSSProposedBaseline Create(IGNSSInstrumentSetup source, IGNSSInstrumentSetup target)
		{
			if (source == null)
				throw new ArgumentNullException(nameof (source));
			if (target == null)
				throw new ArgumentNullException(nameof (target));
			GNSSPosition gnssPosition = new GNSSPosition
			{
				Source = source,
				Target = target
			};
			IPosition position1 = gnssPosition.TargetPosition();
			IPosition position2 = gnssPosition.SourcePosition();
			if (position1.IsWGS84Cartesian() && position2.IsWGS84Cartesian())
			{
				gnssPosition.DX = position1.GetX() - position2.GetX();
				gnssPosition.DY = position1.GetY() - position2.GetY();
				gnssPosition.DZ = position1.GetZ() - position2.GetZ();
				gnssPosition.X = position1.GetX();
				gnssPosition.Y = position1.GetY();
				gnssPosition.Z = position1.GetZ();
			}
			GNSSProposedBaseline gnssProposedBaseline = new GNSSProposedBaseline();
			gnssProposedBaseline.Position = gnssPosition;
			return gnssProposedBaseline;
		}

		/// <summary>Reverses the measurement transformation.</summary>
		public void Reverse()
		{
			IGNSSInstrumentSetup instrumentSetup = this.Position?.SourceGNSSInstrumentSetup();
			IGNSSInstrumentSetup reference = this.Position?.TargetGNSSInstrumentSetup();
			if (reference == null || instrumentSetup == null)
				return;
			IGNSSPosition ignssPosition = this.Position;
			ignssPosition.Source = reference;
			ignssPosition.Target = instrumentSetup;
			IPosition position1 = ignssPosition.TargetPosition();
			IPosition position2 = ignssPosition.SourcePosition();
			if (!position1.IsWGS84Cartesian() || !position2.IsWGS84Cartesian())
				return;
			ignssPosition.DX = position1.GetX() - position2.GetX();
			ignssPosition.DY = position1.GetY() - position2.GetY();
			ignssPosition.DZ = position1.GetZ() - position2.GetZ();
			ignssPosition.X = position1.GetX();
			ignssPosition.Y = position1.GetY();
			ignssPosition.Z = position1.GetZ();
		}
		
		/// <summary>Initializes a new instance.</summary>
		public GNSSProposedBaseline()
		{
			this.xid = FastConvert.ToString(Guid.NewGuid());
		}

		/// <summary>Initializes a new instance from another instance.</summary>
		/// <param name="other">The other instance.</param>
		public GNSSProposedBaseline(GNSSProposedBaseline other)
		{
			this.xid = FastConvert.ToString(Guid.NewGuid());
			this.CloneFrom((DomainObject) other);
		}

		[DataMember(Name = "P")]
		private IGNSSPosition position;

		/// <summary>Gets or sets position.</summary>
		public IGNSSPosition Position
		{
			get => this.position;
			set
			{
				this.ThrowIfReadOnly();
				this.position = value;
			}
		}

		[DataMember(Name = "pt")]
		private ProcessingTool processingTool;

		/// <summary>Defines the tool for computation of this vector.</summary>
		public ProcessingTool ProcessingTool
		{
			get => this.processingTool;
			set
			{
				this.ThrowIfReadOnly();
				this.processingTool = value;
			}
		}
		
		/// <summary>Indicates whether the current object is equal to another object within the same runtime type.</summary>
		/// <param name="other">An object to compare with this object.</param>
		/// <returns>true if the current object is equal to the <paramref name="other" /> parameter; otherwise, false.</returns>
		public bool Equals(GNSSProposedBaseline other)
		{
			return other != null && other.GetType().Equals(this.GetType()) && EqualsBuilder.AreEqual(this, other);
		}

		/// <summary>Indicates whether this instance and a specified object are equal.</summary>
		/// <returns>true if <paramref name="obj" /> and this instance are the same type and represent the same value; otherwise, false.</returns>
		/// <param name="obj">Another object to compare to.</param>
		public override bool Equals(object obj)
		{
			return this.Equals(obj as GNSSProposedBaseline);
		}
		
		/// <summary>Indicates whether the current object is equal to another object within the same runtime type.</summary>
		/// <param name="other">An object to compare with this object.</param>
		/// <returns>true if the current object is equal to the <paramref name="other" /> parameter; otherwise, false.</returns>
		public bool Equals(IGNSSProposedBaseline other)
		{
			return GNSSProposedBaselineMetadata.AreEqual(this, other);
		}

		/// <summary>Returns the hash code for this instance.</summary>
		/// <returns>A 32-bit signed integer that is the hash code for this instance.</returns>
		public override int GetHashCode()
		{
			return HashCodeBuilder.ComputeHashCode(this, this.GetType().GetHashCode());
		}

		/// <summary>Makes this domain object read only.</summary>
		public GNSSProposedBaseline AsReadOnly()
		{
			this.MakeReadOnly();
			return this;
		}

		/// <summary>Makes this domain object constant.</summary>
		public GNSSProposedBaseline AsConstant()
		{
			this.MakeConstant();
			return this;
		}
		
		static GNSSProposedBaseline()
		{
			HashCodeBuilder<GNSSProposedBaseline> codeBuilder = new HashCodeBuilder<GNSSProposedBaseline>();
			GNSSProposedBaseline.HashCodeBuilder = codeBuilder.Include<IGNSSPosition>(p => p.Position).Compile();
			EqualsBuilder<GNSSProposedBaseline> equalsBuilder = new EqualsBuilder<GNSSProposedBaseline>();
			GNSSProposedBaseline.EqualsBuilder = equalsBuilder.Include<IGNSSPosition>(p => p.Position).Compile();
		}
	}
}
