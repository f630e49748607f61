//	Generated source code.
//	- DO NOT EDIT.
/* Alrinor.Sprout.Tools.Generators.DomParser.ValueTypeGenerator.Generate(CCs, IImmutableDictionary`2, IImmutableDictionary`2, IImmutableDictionary`2, IndentedTextWriter) */

namespace Alrinor.Sprout.Dom.Imaging
{
	using System;
	using System.Diagnostics.CodeAnalysis;
	using System.Linq.Expressions;
	using System.Runtime.Serialization;
	using System.Resources;
	using Alrinor.Sprout.Dom;
	using Alrinor.Sprout.Extensions;
	using Alrinor.Sprout.Geometry;
	using Alrinor.Sprout.Math;
	using Alrinor.Sprout.Model;
	using Alrinor.Sprout.Utility;

	[global::System.Diagnostics.CodeAnalysis.SuppressMessage("naming", "CA1710:Identifiers should have correct suffix", Justification = "Type name fixed by data exchange schema.")]
	[global::System.CodeDom.Compiler.GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
	[Serializable]
	[MetadataType(typeof(CameraCalibrationMetadata))]
	public sealed class CameraCalibration
		: Entity, ICameraCalibration, IMetadataProvider, IEquatable<ICameraCalibration>, IEquatable<CameraCalibration>
	{
		/// <summary>
		/// Creates an instance initialized with the default values.
		/// </summary>
		public CameraCalibration()
		{
			// Default initialize all structures and class properties.


			// Value type properties.
			yPixelScale = 1; // non native value
			k1 = double.NaN; // non native value
			k2 = double.NaN; // non native value
			skew = double.NaN; // non native value
			shear = double.NaN; // non native value

			// Now set native properties.
		}

		/// <summary>
		/// Creates an instance initialized with an matching existing instance.
		/// </summary>
		public CameraCalibration(CameraCalibration other)
		{
			// Default initialize all structures and class properties.


			// Value type properties.
			yPixelScale = 1; // non native value
			k1 = double.NaN; // non native value
			k2 = double.NaN; // non native value
			skew = double.NaN; // non native value
			shear = double.NaN; // non native value

			// Now set native properties.
			CloneFrom(other);
		}
		public CameraCalibrationSource Source
		{
		    get
		    {
		        return source;
		    }
		    set
		    {
				ThrowIfReadOnly();

		        source = value;
		    }
		}

		public double XPixelSize
		{
		    get
		    {
		        return xPixelSize;
		    }
		    set
		    {
				ThrowIfReadOnly();

		        xPixelSize = value;
		    }
		}

		public double YPixelScale
		{
		    get
		    {
		        return yPixelScale;
		    }
		    set
		    {
				ThrowIfReadOnly();
		        yPixelScale = value;
		    }
		}

		public int Width
		{
		    get
		    {
		        return width;
		    }
		    set
		    {
				ThrowIfReadOnly();

		        width = value;
		    }
		}

		public int Height
		{
		    get
		    {
		        return height;
		    }
		    set
		    {
				ThrowIfReadOnly();

		        height = value;
		    }
		}

		public CameraDistortionModel DistortionModel
		{
		    get
		    {
		        return distortionModel;
		    }
		    set
		    {
				ThrowIfReadOnly();
		        distortionModel = value;
		    }
		}

		public double K1
		{
		    get
		    {
		        return k1;
		    }
		    set
		    {
				ThrowIfReadOnly();
		        k1 = value;
		    }
		}

		public double K2
		{
		    get
		    {
		        return k2;
		    }
		    set
		    {
				ThrowIfReadOnly();
		        k2 = value;
		    }
		}

		public double[] RadialDistortion
		{
		    get
		    {
		        return radialDistortion;
		    }
		    set
		    {
				ThrowIfReadOnly();
		        radialDistortion = value;
		    }
		}

		public double[] RadialDistortionDenominator
		{
		    get
		    {
		        return radialDistortionDenominator;
		    }
		    set
		    {
				ThrowIfReadOnly();
		        radialDistortionDenominator = value;
		    }
		}

		public double[] TangentialDistortion
		{
		    get
		    {
		        return tangentialDistortion;
		    }
		    set
		    {
				ThrowIfReadOnly();
		        tangentialDistortion = value;
		    }
		}

		public double[] AffineShearing
		{
		    get
		    {
		        return affineShearing;
		    }
		    set
		    {
				ThrowIfReadOnly();
		        affineShearing = value;
		    }
		}

		public double Skew
		{
		    get
		    {
		        return skew;
		    }
		    set
		    {
				ThrowIfReadOnly();
		        skew = value;
		    }
		}

		public double Shear
		{
		    get
		    {
		        return shear;
		    }
		    set
		    {
				ThrowIfReadOnly();
		        shear = value;
		    }
		}

		public int SerialNumber
		{
		    get
		    {
		        return serialNumber;
		    }
		    set
		    {
				ThrowIfReadOnly();

		        serialNumber = value;
		    }
		}

		public IExteriorOrientation ExteriorOrientation
		{
		    get
		    {
		        return exteriorOrientation;
		    }
		    set
		    {
				ThrowIfReadOnly();
		        exteriorOrientation = value;
		    }
		}

		public IChipWindow ChipWindow
		{
		    get
		    {
		        return chipWindow;
		    }
		    set
		    {
				ThrowIfReadOnly();
		        chipWindow = value;
		    }
		}

		public VersionInfo FirmwareVersion
		{
		    get
		    {
		        return firmwareVersion;
		    }
		    set
		    {
				ThrowIfReadOnly();

		        firmwareVersion = value;
		    }
		}

		/// <summary>
		/// Checks if this instance is equal to another.
		/// </summary>
		public bool Equals(CameraCalibration other)
		{
			if (Equals(other as Entity))
			{
				return EqualsBuilder.AreEqual(this, other);
			}
			return false;
		}

		/// <summary>
		/// Checks if this instance is equal to another.
		/// </summary>
		public override bool Equals(object obj)
		{
			return Equals(obj as CameraCalibration);
		}

		/// <summary>
		/// Checks if this instance is equal to another.
		/// </summary>
		public bool Equals(ICameraCalibration other)
		{
			return CameraCalibrationMetadata.AreEqual(this, other);
		}

		/// <summary>
		/// Gets the hash code for this instance.
		/// </summary>
		public override int GetHashCode()
		{
			return HashCodeBuilder.ComputeHashCode(this, base.GetHashCode());
		}

		/// <summary>
		/// Returns a read only instance of this instance.
		/// </summary>
		/// <returns>A reference to this instance after it is made read only.</returns>
		public CameraCalibration AsReadOnly()
		{
			MakeReadOnly();

			return this;
		}

		/// <summary>
		/// Returns a constant instance of this instance.
		/// </summary>
		/// <returns>A reference to this instance after it is made constant.</returns>
		public CameraCalibration AsConstant()
		{
			MakeConstant();

			return this;
		}

		/// <summary>
		/// Creates a clone of this instance as a writable (modifiable) object.
		/// </summary>
		public CameraCalibration CreateWritableClone()
		{
			return new CameraCalibration(this);
		}

		static CameraCalibration()
		{
			HashCodeBuilder = new HashCodeBuilder<CameraCalibration>()
				.Include(cameracalibration => cameracalibration.Source)
				.Include(cameracalibration => cameracalibration.XPixelSize)
				.Include(cameracalibration => cameracalibration.YPixelScale)
				.Include(cameracalibration => cameracalibration.Width)
				.Include(cameracalibration => cameracalibration.Height)
				.Include(cameracalibration => cameracalibration.DistortionModel)
				.Include(cameracalibration => cameracalibration.K1)
				.Include(cameracalibration => cameracalibration.K2)
				.Include(cameracalibration => cameracalibration.RadialDistortion)
				.Include(cameracalibration => cameracalibration.RadialDistortionDenominator)
				.Include(cameracalibration => cameracalibration.TangentialDistortion)
				.Include(cameracalibration => cameracalibration.AffineShearing)
				.Include(cameracalibration => cameracalibration.Skew)
				.Include(cameracalibration => cameracalibration.Shear)
				.Include(cameracalibration => cameracalibration.SerialNumber)
				.Include(cameracalibration => cameracalibration.ExteriorOrientation)
				.Include(cameracalibration => cameracalibration.ChipWindow)
				.Include(cameracalibration => cameracalibration.FirmwareVersion)
				.Compile();
			EqualsBuilder = new EqualsBuilder<CameraCalibration>()
				.Include(cameracalibration => cameracalibration.Source)
				.Include(cameracalibration => cameracalibration.XPixelSize)
				.Include(cameracalibration => cameracalibration.YPixelScale)
				.Include(cameracalibration => cameracalibration.Width)
				.Include(cameracalibration => cameracalibration.Height)
				.Include(cameracalibration => cameracalibration.DistortionModel)
				.Include(cameracalibration => cameracalibration.K1)
				.Include(cameracalibration => cameracalibration.K2)
				.Include(cameracalibration => cameracalibration.RadialDistortion)
				.Include(cameracalibration => cameracalibration.RadialDistortionDenominator)
				.Include(cameracalibration => cameracalibration.TangentialDistortion)
				.Include(cameracalibration => cameracalibration.AffineShearing)
				.Include(cameracalibration => cameracalibration.Skew)
				.Include(cameracalibration => cameracalibration.Shear)
				.Include(cameracalibration => cameracalibration.SerialNumber)
				.Include(cameracalibration => cameracalibration.ExteriorOrientation)
				.Include(cameracalibration => cameracalibration.ChipWindow)
				.Include(cameracalibration => cameracalibration.FirmwareVersion)
				.Compile();
		}

		private static EqualsBuilder<CameraCalibration> EqualsBuilder;
		private static HashCodeBuilder<CameraCalibration> HashCodeBuilder;
		[DataMember(Name = "s")]
		private CameraCalibrationSource source;
		[DataMember(Name = "xps")]
		private double xPixelSize;
		[DataMember(Name = "yps")]
		private double yPixelScale;
		[DataMember(Name = "w")]
		private int width;
		[DataMember(Name = "h")]
		private int height;
		[DataMember(Name = "dm")]
		private CameraDistortionModel distortionModel;
		[DataMember(Name = "k1")]
		private double k1;
		[DataMember(Name = "k2")]
		private double k2;
		[DataMember(Name = "rd")]
		private double[] radialDistortion;
		[DataMember(Name = "rdd")]
		private double[] radialDistortionDenominator;
		[DataMember(Name = "td")]
		private double[] tangentialDistortion;
		[DataMember(Name = "as")]
		private double[] affineShearing;
		[DataMember(Name = "sk")]
		private double skew;
		[DataMember(Name = "sh")]
		private double shear;
		[DataMember(Name = "sn")]
		private int serialNumber;
		[DataMember(Name = "EO")]
		private IExteriorOrientation exteriorOrientation;
		[DataMember(Name = "CW")]
		private IChipWindow chipWindow;
		[DataMember(Name = "fv")]
		private VersionInfo firmwareVersion;
	}
}
