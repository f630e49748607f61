using System;
using System.CodeDom.Compiler;
using System.Runtime.Serialization;
using Alrinor.Sprout.Dom.CoordinateSystems.Projections;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Constraints;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Extensions;
using VD = Alrinor.Sprout.Dom.CoordinateSystems.Transformations.OnestepMetadata;


namespace Alrinor.Sprout.Dom.CoordinateSystems.Transformations
{
	/// <summary>
	/// Generated Dom ReadWriteType
	/// </summary>
	[Serializable, MetadataTypeAttribute(typeof(VD))]
	[GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
	public sealed class Onestep : TransformationParam, IOnestep, IEquatable<Onestep>
	{
		private static readonly EqualsBuilder<Onestep> EqualsBuilder;
		private static readonly HashCodeBuilder<Onestep> HashCodeBuilder;

		#region properties

		///<Summary>
		///Referenz auf die Positionstransformation
		///</Summary>
		[DataMember(Name = "pt")]
		private ITransformationParam positionTransformation;

		///<Summary>
		///Referenz auf die Höhentransformation
		///</Summary>
		[DataMember(Name = "ht")]
		private ITransformationParam heightTransformation;

		///<Summary>
		///Wird im Zweifel Normalhöhe oder zumindest Normalhöhe angezeigt?
		///</Summary>
		[DataMember(Name = "hk")]
		private HeightKind heightKind;

		///<Summary>
		///Projektion für DB1 Export 
		///</Summary>
		[DataMember(Name = "P")]
		private IProjectionParam projection;

		///<Summary>
		///Original Projektionsname beim Import 
		///</Summary>
		[DataMember(Name = "opn")]
		private String originalProjectionName;
		#endregion

		static Onestep()
		{
			EqualsBuilder = new EqualsBuilder<Onestep>()
				.Include(o => o.PositionTransformation)
				.Include(o => o.HeightTransformation)
				.Include(o => o.HeightKind)
				.Include(o => o.Projection)
				.Compile();

			HashCodeBuilder = new HashCodeBuilder<Onestep>()
				.Include(o => o.PositionTransformation)
				.Include(o => o.HeightTransformation)
				.Include(o => o.HeightKind)
				.Include(o => o.Projection)
				.Compile();
		}

		public Onestep() 
		{ }

		public Onestep(Onestep other)
		{
			CloneFrom(other);
		}

		#region accessors

		/// <summary>
		///Referenz auf die Positionstransformation
		/// </summary>
		public ITransformationParam PositionTransformation
		{
			get { return this.positionTransformation; }
			set 
			{
				ThrowIfReadOnly();
				this.positionTransformation = value; 
			}
		}

		/// <summary>
		///Referenz auf die Höhentransformation
		/// </summary>
		public ITransformationParam HeightTransformation
		{
			get { return this.heightTransformation; }
			set 
			{
				ThrowIfReadOnly();
				this.heightTransformation = value; 
			}
		}

		/// <summary>
		///Wird im Zweifel Normalhöhe oder zumindest Normalhöhe angezeigt?
		/// </summary>
		public HeightKind HeightKind
		{
			get { return this.heightKind; }
			set 
			{
				ThrowIfReadOnly();
				this.heightKind = value; 
			}
		}

		/// <summary>
		///Projektion für DB1 Export 
		/// </summary>
		public IProjectionParam Projection
		{
			get { return this.projection; }
			set 
			{
				ThrowIfReadOnly();
				this.projection = value; 
			}
		}

		/// <summary>
		///Original Projektionsname beim Import 
		/// </summary>
		public String OriginalProjectionName
		{
			get { return this.originalProjectionName; }
			set 
			{
				ThrowIfReadOnly();
				this.originalProjectionName = value; 
			}
		}

		#endregion

		#region Equality

		public bool Equals(Onestep other)
		{
			return base.Equals(other) && EqualsBuilder.AreEqual(this, other);
		}

		public override bool Equals(object obj)
		{
			return Equals(obj as Onestep);
		}

		public bool Equals(IOnestep other)
		{
			return OnestepMetadata.AreEqual(this, other);
		}


		public override int GetHashCode()
		{
			return HashCodeBuilder.ComputeHashCode(this, base.GetHashCode());
		}

		#endregion

		#region

		/// <summary>
		/// Makes this object read only making sure that all contents are also at least as read only.
		/// </summary>
		/// <returns>this for convenience</returns>
		public Onestep AsReadOnly()
		{
			MakeReadOnly();
			return this;
		}

		/// <summary>
		/// Makes this object constant.
		/// </summary>
		/// <returns>this for convenience</returns>
		public Onestep AsConstant()
		{
			MakeConstant();
			return this;
		}

		public Onestep CreateWritableClone()
		{
			return new Onestep(this);
		}

		#endregion

	}
}
