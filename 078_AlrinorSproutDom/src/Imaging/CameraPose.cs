using System;
using System.Runtime.Serialization;
using dataannotations = System.ComponentModel.DataAnnotations;
using System.Linq.Expressions;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Media;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Dom.Gnss;

namespace Alrinor.Sprout.Dom.Imaging
{
	/// <summary>
	/// Camera Pose is the pose (position and attitude) of the camera created by incorporating the output (position and attitude) of
	/// navigation equipment (Position and Navigation System, Combined GNSS/Inertial ) into a definition of the relationship between 
	/// the navigation equipment and the camera.
	/// </summary>
	[System.CodeDom.Compiler.GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
	[Serializable, MetadataType(typeof(CameraPoseMetadata))]
	public class CameraPose : Setup, ICameraPose, IEquatable<CameraPose>
	{

		#region Serialized Fields
		/// <summary>
		/// Transformation from a coordinate system
		/// to another (e.g. Camera -> Earth)
		/// </summary>
		[DataMember(Name = "srca")]
		private Matrix4D sourceAttitude;

		[DataMember(Name = "SRCAC")]
		private ICoordinateReferenceSystem sourceAttitudeCRS;

		[DataMember(Name = "SRCAQ")]
		private IQuality sourceAttitudeQuality;

		[DataMember(Name = "SRCP")]
		private IPosition sourcePosition;

		[DataMember(Name = "SRCTP")]
		private ITechnicalPoint sourceTechnicalPoint;

		[DataMember(Name = "a")]
		private Matrix4D attitude;

		[DataMember(Name = "AQ")]
		private IQuality attitudeQuality;

		[DataMember(Name = "AC")]
		private ICoordinateReferenceSystem attitudeCRS;

		[DataMember(Name = "opk")]
		private Vector3D omegaPhiKappa;

		[DataMember(Name = "sdopk")]
		private Vector3D standardDeviationOmegaPhiKappa;

		[DataMember(Name = "spcc")]
		private Vector3D sPCCenteroid;

		[DataMember(Name = "rmspr")]
		private double rMSReprojectionError;

		[DataMember(Name = "tpc")]
		private int tiePointCount;

		[DataMember(Name = "GIS")]
		private IGNSSInstrumentSetup gNSSInstrumentSetup;

		[DataMember(Name = "la")]
		private Vector3D leverArm;
		#endregion


		#region Private Static Fields

		private static EqualsBuilder<CameraPose> EqualsBuilder;
		private static HashCodeBuilder<CameraPose> HashCodeBuilder;
		#endregion


		#region Constructors

		/// <summary>
		/// Creates a new <see cref="CameraPose"/> with specified properties.
		/// </summary>
		public CameraPose(ITechnicalPoint sourceTechnicalPoint)
		{

			/*
			 * Init. of serialized fields
			 */
			sourceAttitude = Matrix4D.Identity;
			attitude = Matrix4D.Identity;
			omegaPhiKappa = Vector3D.NaN;
			standardDeviationOmegaPhiKappa = Vector3D.NaN;
			sPCCenteroid = Vector3D.NaN;
			rMSReprojectionError = Double.NaN;
			leverArm = Vector3D.Zero;

			this.TechnicalPoint = this.sourceTechnicalPoint = sourceTechnicalPoint;
			this.sourcePosition = (this.sourceTechnicalPoint == null ? null : this.sourceTechnicalPoint.Position);
		}
		/// <summary>
		/// Creates a new <see cref="CameraPose"/> of the technical point with the attitude given in the reference system
		/// (null for a local grid), as its source and its current attitude. Written for 028 (Alrinor.Sprout.Data.Elmenex).
		/// </summary>
		public CameraPose(ITechnicalPoint sourceTechnicalPoint, ICoordinateReferenceSystem attitudeCRS, Matrix4D attitude, IQuality attitudeQuality)
			: this(sourceTechnicalPoint)
		{
			UpdateSourceAttitude(attitudeCRS, attitude, attitudeQuality);
			this.attitudeCRS = attitudeCRS;
			this.attitude = attitude;
			this.attitudeQuality = attitudeQuality;
		}

		public Matrix4D SourceAttitude
		{
			get
			{
				return sourceAttitude;
			}
		}

		public ICoordinateReferenceSystem SourceAttitudeCRS
		{
			get
			{
				return sourceAttitudeCRS;
			}
		}

		public IQuality SourceAttitudeQuality
		{
			get
			{
				return sourceAttitudeQuality;
			}
		}

		public IPosition SourcePosition
		{
			get
			{
				return sourcePosition;
			}
		}

		public ITechnicalPoint SourceTechnicalPoint
		{
			get
			{
				return sourceTechnicalPoint;
			}
		}
		public void UpdateSourceAttitude(Matrix4D attitude, IQuality attitudeQuality)
		{
			this.sourceAttitudeCRS = null;
			this.sourceAttitudeQuality = attitudeQuality;
			this.sourceAttitude = attitude;
		}
		public void UpdateSourceAttitude(ICoordinateReferenceSystem sourceAttitudeCRS, Matrix4D attitude, IQuality attitudeQuality)
		{
			this.sourceAttitudeCRS = sourceAttitudeCRS;
			this.sourceAttitudeQuality = attitudeQuality;
			this.sourceAttitude = attitude;
		}

		/// <summary>
		/// Creates a new <see cref="CameraPose"/> with default properties.
		/// </summary>
		public CameraPose()
		{
			sourceAttitude = Matrix4D.Identity;
			attitude = Matrix4D.Identity;
			omegaPhiKappa = Vector3D.NaN;
			standardDeviationOmegaPhiKappa = Vector3D.NaN;
			sPCCenteroid = Vector3D.NaN;
			rMSReprojectionError = Double.NaN;
			leverArm = Vector3D.Zero;
		}
		#endregion



		#region Properties Getters / Setters
		public Matrix4D Attitude
		{
			get
			{
				return this.attitude;
			}
			set
			{
				this.ThrowIfReadOnly();
				this.attitude = value;
			}
		}

		public IQuality AttitudeQuality
		{
			get
			{
				return this.attitudeQuality;
			}

			set
			{
				this.ThrowIfReadOnly();
				this.attitudeQuality = value;
			}
		}

		public ICoordinateReferenceSystem AttitudeCRS
		{
			get
			{
				return this.attitudeCRS;
			}

			set
			{
				this.ThrowIfReadOnly();
				this.attitudeCRS = value;
			}
		}
		public Vector3D OmegaPhiKappa
		{
			get
			{
				return this.omegaPhiKappa;
			}

			set
			{
				this.ThrowIfReadOnly();
				this.omegaPhiKappa = value;
			}
		}

		public Vector3D StandardDeviationOmegaPhiKappa
		{
			get
			{
				return this.standardDeviationOmegaPhiKappa;
			}

			set
			{
				this.ThrowIfReadOnly();
				this.standardDeviationOmegaPhiKappa = value;
			}
		}

		public Vector3D SPCCenteroid
		{
			get
			{
				return this.sPCCenteroid;
			}

			set
			{
				this.ThrowIfReadOnly();
				this.sPCCenteroid = value;
			}
		}

		public double RMSReprojectionError
		{
			get
			{
				return this.rMSReprojectionError;
			}

			set
			{
				this.ThrowIfReadOnly();
				this.rMSReprojectionError = value;
			}
		}

		public int TiePointCount
		{
			get
			{
				return this.tiePointCount;
			}

			set
			{
				this.ThrowIfReadOnly();
				this.tiePointCount = value;
			}
		}

		public IGNSSInstrumentSetup GNSSInstrumentSetup
		{
			get
			{
				return this.gNSSInstrumentSetup;
			}

			set
			{
				this.ThrowIfReadOnly();
				this.gNSSInstrumentSetup = value;
			}
		}

		public Vector3D LeverArm
		{
			get
			{
				return this.leverArm;
			}
			set
			{
				this.ThrowIfReadOnly();
				this.leverArm = value;
			}
		}
		#endregion

		#region Equality / Hashcode

		public override bool Equals(object obj)
		{
			return this.Equals(obj as CameraPose);
		}

		public bool Equals(CameraPose other)
		{
			return base.Equals(other) && EqualsBuilder.AreEqual(this, other);
		}

		public bool Equals(ICameraPose other)
		{
			return CameraPoseMetadata.AreEqual(this, other);
		}

		public override int GetHashCode()
		{
			return HashCodeBuilder.ComputeHashCode(this, base.GetHashCode());
		}
		#endregion

		#region Read Only Handling
		public CameraPose AsReadOnly()
		{
			this.MakeReadOnly();
			return this;
		}

		public CameraPose AsConstant()
		{
			this.MakeConstant();
			return this;
		}
		#endregion

		static CameraPose()
		{
			EqualsBuilder = new EqualsBuilder<CameraPose>()
				.Include(p => p.Attitude)
				.Include(p => p.OmegaPhiKappa)
				.Include(p => p.StandardDeviationOmegaPhiKappa)
				.Include(p => p.SPCCenteroid)
				.Include(p => p.RMSReprojectionError)
				.Include(p => p.TiePointCount)
				.Include(p => p.GNSSInstrumentSetup)
				.Include(p => p.LeverArm)
				.Compile();

			HashCodeBuilder = new HashCodeBuilder<CameraPose>()
				.Include(p => p.Attitude)
				.Include(p => p.OmegaPhiKappa)
				.Include(p => p.StandardDeviationOmegaPhiKappa)
				.Include(p => p.SPCCenteroid)
				.Include(p => p.RMSReprojectionError)
				.Include(p => p.TiePointCount)
				.Include(p => p.GNSSInstrumentSetup)
				.Include(p => p.LeverArm)
				.Compile();
		}

	}
}
