using System;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using System.Security.Permissions;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Media;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Extensions;

namespace Alrinor.Sprout.Dom.Features
{
	/// <summary>Holds the names of the attributes that scale, shift and rotate block instances, together with the units and scaling defaults.</summary>
	[System.Serializable]
	[System.CodeDom.Compiler.GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
	[MetadataType(typeof(BlockAttributeTransformationsMetadata))]
	public sealed class BlockAttributeTransformations : DomainObject, IBlockAttributeTransformations, IMetadataProvider, IEquatable<IBlockAttributeTransformations>, IEquatable<BlockAttributeTransformations>
	{

		#region Fields
		private static readonly EqualsBuilder<BlockAttributeTransformations> EqualsBuilder;
		private static readonly HashCodeBuilder<BlockAttributeTransformations> HashCodeBuilder;

		#region DistanceUnit Property.
		
		[DataMember(Name="du")]
		private LinearUnit distanceUnit;
		#endregion

		#region AngularUnit Property.
		
		[DataMember(Name="au")]
		private AngularUnit angularUnit;
		#endregion

		#region ScalingAttributeX Property.
		
		[DataMember(Name="scax")]
		private string scalingAttributeX;
		#endregion

		#region ScalingAttributeY Property.
		
		[DataMember(Name="scay")]
		private string scalingAttributeY;
		#endregion

		#region ScalingAttributeZ Property.
		
		[DataMember(Name="scaz")]
		private string scalingAttributeZ;
		#endregion

		#region DefaultScaling Property.
		
		[DataMember(Name="dsca")]
		private Vector3D defaultScaling;
		#endregion

		#region ScalingMode Property.
		
		[DataMember(Name="sm")]
		private BlockScalingMode scalingMode;
		#endregion

		#region ScalingReferenceLength Property.
		
		[DataMember(Name="srl")]
		private Vector3D scalingReferenceLength;
		#endregion

		#region ShiftAttributeX Property.
		
		[DataMember(Name="shax")]
		private string shiftAttributeX;
		#endregion

		#region ShiftAttributeY Property.
		
		[DataMember(Name="shay")]
		private string shiftAttributeY;
		#endregion

		#region ShiftAttributeZ Property.
		
		[DataMember(Name="shaz")]
		private string shiftAttributeZ;
		#endregion

		#region RotationAttributeX Property.
		
		[DataMember(Name="rax")]
		private string rotationAttributeX;
		#endregion

		#region RotationAttributeY Property.
		
		[DataMember(Name="ray")]
		private string rotationAttributeY;
		#endregion

		#region RotationAttributeZ Property.
		
		[DataMember(Name="raz")]
		private string rotationAttributeZ;
		#endregion

		#endregion

		#region  Initialization
		/// <summary>Default constructor. Sets property values to their defaults.</summary>
		public BlockAttributeTransformations()
		{
			this.defaultScaling = Vector3D.NaN;
		}

		/// <summary>Copy-based constructor.</summary>
		public BlockAttributeTransformations(BlockAttributeTransformations other):this()
		{
			this.CloneFrom(other);
		}
		#endregion

		
		#region DistanceUnit
		/// <summary>Unit of measurement of distances in this file</summary>
		public LinearUnit DistanceUnit
		{
			get { return this.distanceUnit; }
			set
			{
				this.ThrowIfReadOnly();
				this.distanceUnit = value;
			}
		}
		#endregion

		#region AngularUnit
		/// <summary>Unit of measurement of angles in this file</summary>
		public AngularUnit AngularUnit
		{
			get { return this.angularUnit; }
			set
			{
				this.ThrowIfReadOnly();
				this.angularUnit = value;
			}
		}
		#endregion

		#region ScalingAttributeX
		/// <summary>Attribute specifying scaling in X direction</summary>
		public string ScalingAttributeX
		{
			get { return this.scalingAttributeX; }
			set
			{
				this.ThrowIfReadOnly();
				this.scalingAttributeX = value;
			}
		}
		#endregion

		#region ScalingAttributeY
		/// <summary>Attribute specifying scaling in Y direction</summary>
		public string ScalingAttributeY
		{
			get { return this.scalingAttributeY; }
			set
			{
				this.ThrowIfReadOnly();
				this.scalingAttributeY = value;
			}
		}
		#endregion

		#region ScalingAttributeZ
		/// <summary>Attribute specifying scaling in Z direction</summary>
		public string ScalingAttributeZ
		{
			get { return this.scalingAttributeZ; }
			set
			{
				this.ThrowIfReadOnly();
				this.scalingAttributeZ = value;
			}
		}
		#endregion

		#region DefaultScaling
		/// <summary>Default scaling used for the nominal part of shapes</summary>
		public Vector3D DefaultScaling
		{
			get { return this.defaultScaling; }
			set
			{
				this.ThrowIfReadOnly();
				this.defaultScaling = value;
			}
		}
		#endregion

		#region ScalingMode
		/// <summary>Default mode for all block instances with nominal parts and block instances where scaling mode is set to "default"</summary>
		public BlockScalingMode ScalingMode
		{
			get { return this.scalingMode; }
			set
			{
				this.ThrowIfReadOnly();
				this.scalingMode = value;
			}
		}
		#endregion

		#region ScalingReferenceLength
		/// <summary>Reference length for [ScalingMode] = PerDimension</summary>
		public Vector3D ScalingReferenceLength
		{
			get { return this.scalingReferenceLength; }
			set
			{
				this.ThrowIfReadOnly();
				this.scalingReferenceLength = value;
			}
		}
		#endregion

		#region ShiftAttributeX
		/// <summary>Attribute specifying shift in X direction (appended after all other shifts)</summary>
		public string ShiftAttributeX
		{
			get { return this.shiftAttributeX; }
			set
			{
				this.ThrowIfReadOnly();
				this.shiftAttributeX = value;
			}
		}
		#endregion

		#region ShiftAttributeY
		/// <summary>Attribute specifying shift in Y direction (appended after all other shifts)</summary>
		public string ShiftAttributeY
		{
			get { return this.shiftAttributeY; }
			set
			{
				this.ThrowIfReadOnly();
				this.shiftAttributeY = value;
			}
		}
		#endregion

		#region ShiftAttributeZ
		/// <summary>Attribute specifying shift in Z direction (appended after all other shifts)</summary>
		public string ShiftAttributeZ
		{
			get { return this.shiftAttributeZ; }
			set
			{
				this.ThrowIfReadOnly();
				this.shiftAttributeZ = value;
			}
		}
		#endregion

		#region RotationAttributeX
		/// <summary>Attribute specifying a rotational geometry tranformation around the local X axis (applied first in multiple rotational transformations)</summary>
		public string RotationAttributeX
		{
			get { return this.rotationAttributeX; }
			set
			{
				this.ThrowIfReadOnly();
				this.rotationAttributeX = value;
			}
		}
		#endregion

		#region RotationAttributeY
		/// <summary>Attribute specifying a rotational geometry tranformation around the local Y axis (applied second in multiple rotational transformations)</summary>
		public string RotationAttributeY
		{
			get { return this.rotationAttributeY; }
			set
			{
				this.ThrowIfReadOnly();
				this.rotationAttributeY = value;
			}
		}
		#endregion

		#region RotationAttributeZ
		/// <summary>Attribute specifying a rotational geometry tranformation around the local Z axis (applied last in multiple rotational transformations)</summary>
		public string RotationAttributeZ
		{
			get { return this.rotationAttributeZ; }
			set
			{
				this.ThrowIfReadOnly();
				this.rotationAttributeZ = value;
			}
		}
		#endregion

		#region object override
		public bool Equals(BlockAttributeTransformations other)
		{
			if (other == null) return false;
			if (other.GetType() != this.GetType()) return false;
			return EqualsBuilder.AreEqual(this, other);
		}

		public override bool Equals(object obj)
		{
			return this.Equals(obj as BlockAttributeTransformations);
		}

		#region IEquatable<IBlockAttributeTransformations>
		/// <summary>Returns true, if all property values of this instance are equal to the one to the other instance.</summary>
		public bool Equals(IBlockAttributeTransformations other)
		{
			return BlockAttributeTransformationsMetadata.AreEqual(this, other);
		}
		#endregion

		public override int GetHashCode()
		{
			return HashCodeBuilder.ComputeHashCode(this, this.GetType().GetHashCode());
		}
		#endregion

		#region Methods
		public BlockAttributeTransformations AsReadOnly()
		{
			this.MakeReadOnly();
			return this;
		}

		public BlockAttributeTransformations AsConstant()
		{
			this.MakeConstant();
			return this;
		}

		public BlockAttributeTransformations CreateWritableClone() { return new BlockAttributeTransformations(this); }
		#endregion

		#region Initialize Comparators

		static BlockAttributeTransformations()
		{
			EqualsBuilder = new EqualsBuilder<BlockAttributeTransformations>()
				.Include(t => t.DistanceUnit)
				.Include(t => t.AngularUnit)
				.Include(t => t.ScalingAttributeX)
				.Include(t => t.ScalingAttributeY)
				.Include(t => t.ScalingAttributeZ)
				.Include(t => t.DefaultScaling)
				.Include(t => t.ScalingMode)
				.Include(t => t.ScalingReferenceLength)
				.Include(t => t.ShiftAttributeX)
				.Include(t => t.ShiftAttributeY)
				.Include(t => t.ShiftAttributeZ)
				.Include(t => t.RotationAttributeX)
				.Include(t => t.RotationAttributeY)
				.Include(t => t.RotationAttributeZ)
				.Compile();

			HashCodeBuilder = new HashCodeBuilder<BlockAttributeTransformations>()
				.Include(t => t.DistanceUnit)
				.Include(t => t.AngularUnit)
				.Include(t => t.ScalingAttributeX)
				.Include(t => t.ScalingAttributeY)
				.Include(t => t.ScalingAttributeZ)
				.Include(t => t.DefaultScaling)
				.Include(t => t.ScalingMode)
				.Include(t => t.ScalingReferenceLength)
				.Include(t => t.ShiftAttributeX)
				.Include(t => t.ShiftAttributeY)
				.Include(t => t.ShiftAttributeZ)
				.Include(t => t.RotationAttributeX)
				.Include(t => t.RotationAttributeY)
				.Include(t => t.RotationAttributeZ)
				.Compile();
		}

		#endregion

	}

}
