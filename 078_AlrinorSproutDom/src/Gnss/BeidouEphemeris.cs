namespace Alrinor.Sprout.Dom.Gnss
{
	using Alrinor.Sprout.Media;
	using Alrinor.Sprout.Geometry;
	using Alrinor.Sprout.Model;
	using Alrinor.Sprout.Utility;
	using NLog;
	using System;
	using System.CodeDom.Compiler;
	using System.Diagnostics.CodeAnalysis;
	using System.Linq.Expressions;
	using System.Runtime.Serialization;
	using Alrinor.Sprout.Math;
	using System.Reflection.Emit;

	/// <summary>
	/// Represents the Beidou ephemeris
	/// </summary>
	[GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
	[Serializable, MetadataType(typeof(BeidouEphemerisMetadata))]
	public sealed class BeidouEphemeris : GNSSEphemeris, IBeidouEphemeris, IEquatable<IBeidouEphemeris>, IEquatable<BeidouEphemeris>
	{
		#region Static Fields

		private static EqualsBuilder<BeidouEphemeris> EqualsBuilder = null;
		private static HashCodeBuilder<BeidouEphemeris> HashCodeBuilder = null;

		#endregion Static Fields

		#region Fields

		[DataMember(Name = "hlth")]
		private byte health;

		[DataMember(Name = "iode")]
		private byte iODE;

		[DataMember(Name = "iodc")]
		private byte iODC;

		[DataMember(Name = "urai")]
		private byte urai;

		[DataMember(Name = "tgd1")]
		private double tgd1;

		[DataMember(Name = "tgd2")]
		private double tgd2;

		[DataMember(Name = "toc")]
		private uint toc;

		#endregion Fields

		#region Constructors

		public BeidouEphemeris() : base()
		{
			this.tgd1 = Double.NaN;
			this.tgd2 = Double.NaN;
			return;
		}

		public BeidouEphemeris(BeidouEphemeris other) : base()
		{
			this.tgd1 = Double.NaN;
			this.tgd2 = Double.NaN;
			this.CloneFrom(other);
			return;
		}

		#endregion Constructors

		#region Properties

		public byte Health
		{
			get
			{
				return this.health;
			}
			set
			{
				this.ThrowIfReadOnly();
				this.health = value;
				return;
			}
		}

		public byte IODE
		{
			get
			{
				return this.iODE;
			}
			set
			{
				this.ThrowIfReadOnly();
				this.iODE = value;
				return;
			}
		}

		public byte IODC
		{
			get
			{
				return this.iODC;
			}
			set
			{
				this.ThrowIfReadOnly();
				this.iODC = value;
				return;
			}
		}

		public byte Urai
		{
			get
			{
				return this.urai;
			}
			set
			{
				this.ThrowIfReadOnly();
				this.urai = value;
				return;
			}
		}

		public double Tgd1
		{
			get
			{
				return this.tgd1;
			}
			set
			{
				this.ThrowIfReadOnly();
				this.tgd1 = value;
				return;
			}
		}

		public double Tgd2
		{
			get
			{
				return this.tgd2;
			}
			set
			{
				this.ThrowIfReadOnly();
				this.tgd2 = value;
				return;
			}
		}

		public uint Toc
		{
			get
			{
				return this.toc;
			}
			set
			{
				this.ThrowIfReadOnly();
				this.toc = value;
				return;
			}
		}

		#endregion Properties

		#region Methods

		public override Boolean Equals(Object obj)
		{
			return this.Equals(obj as BeidouEphemeris);
		}

		public Boolean Equals(BeidouEphemeris other)
		{
			if (base.Equals((GNSSEphemeris)other) == false)
			{
				return false;
			}

			return EqualsBuilder.AreEqual(this, other);
		}

		public Boolean Equals(IBeidouEphemeris other)
		{
			return BeidouEphemerisMetadata.AreEqual(this, other);
		}

		public override Int32 GetHashCode()
		{
			return HashCodeBuilder.ComputeHashCode(this, base.GetHashCode());
		}

		public BeidouEphemeris AsReadOnly()
		{
			this.MakeReadOnly();
			return this;
		}

		public BeidouEphemeris AsConstant()
		{
			this.MakeConstant();
			return this;
		}

		public BeidouEphemeris CreateWritableClone()
		{
			return new BeidouEphemeris(this);
		}

		#endregion Methods

		#region Static Constructor

		static BeidouEphemeris()
		{
			BeidouEphemeris.EqualsBuilder = new EqualsBuilder<BeidouEphemeris>().Include(p => p.Health)
				.Include(p => p.IODE)
				.Include(p => p.IODC)
				.Include(p => p.Urai)
				.Include(p => p.Tgd1)
				.Include(p => p.Tgd2)
				.Include(p => p.Toc)
				.Compile();
			BeidouEphemeris.HashCodeBuilder = new HashCodeBuilder<BeidouEphemeris>().Include(p => p.Health)
				.Include(p => p.IODE)
				.Include(p => p.IODC)
				.Include(p => p.Urai)
				.Include(p => p.Tgd1)
				.Include(p => p.Tgd2)
				.Include(p => p.Toc)
				.Compile();
			return;
		}
		#endregion Static Constructor
	}
}
