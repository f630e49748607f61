using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Constraints;
using Alrinor.Sprout.Utility;
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace Alrinor.Sprout.Dom.Imaging.Applications
{
	internal class NamespaceDoc
	{
	}

	/// <summary>
	/// A class that represents an MVS application.
	/// </summary>
	[global::System.Serializable]
	[GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
	public sealed class MvsApplicationMetadata : MetadataObject
	{
		private static readonly Lazy<IDictionary<string, IPropertyMetadata>> properties = new Lazy<IDictionary<string, IPropertyMetadata>>(CreateProperties, true);
		private static readonly EqualsBuilder<IMvsApplication> EqualsBuilder = new EqualsBuilder<IMvsApplication>().Compile();
		public override IDictionary<string, IPropertyMetadata> Properties => MvsApplicationMetadata.properties.Value;

		public override Type DomType => typeof(MvsApplication);

		public override Type InterfaceType => typeof(IMvsApplication);

		[GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
		private static Dictionary<string, IPropertyMetadata> CreateProperties()
		{
			Dictionary<string, IPropertyMetadata> dictionary = new Dictionary<string, IPropertyMetadata>(TypeMetadataProvider.Instance.GetMergedProperties(new Type[] { typeof(IApplication) }));
			dictionary.Add("OrientationResult", new PropertyMetadata<IMvsApplication, string>("OrientationResult", (Alrinor.Sprout.Model.Measures.MeasureBase)null, CheckedConstraints<string>.Empty, EnforcedConstraints<string>.Empty, false));
			dictionary.Add("OrientationQuality", new PropertyMetadata<IMvsApplication, double>("OrientationQuality", (Alrinor.Sprout.Model.Measures.MeasureBase)null, CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false));
			dictionary.Add("SparsePointCloud", new PropertyMetadata<IMvsApplication, IScan>("SparsePointCloud", (Alrinor.Sprout.Model.Measures.MeasureBase)null, CheckedConstraints<IScan>.Empty, EnforcedConstraints<IScan>.Empty, false));
			dictionary.Add("DensePointCloud", new PropertyMetadata<IMvsApplication, IScan>("DensePointCloud", (Alrinor.Sprout.Model.Measures.MeasureBase)null, CheckedConstraints<IScan>.Empty, EnforcedConstraints<IScan>.Empty, false));
			dictionary.Add("Orthophoto", new PropertyMetadata<IMvsApplication, IGeoreferencedImage>("Orthophoto", (Alrinor.Sprout.Model.Measures.MeasureBase)null, CheckedConstraints<IGeoreferencedImage>.Empty, EnforcedConstraints<IGeoreferencedImage>.Empty, false));
			dictionary.Add("DSM", new PropertyMetadata<IMvsApplication, ISurface>("DSM", (Alrinor.Sprout.Model.Measures.MeasureBase)null, CheckedConstraints<ISurface>.Empty, EnforcedConstraints<ISurface>.Empty, false));
			dictionary.Add("GroundControlPoints", new PropertyMetadata<IMvsApplication, List<IStereoPair>>("GroundControlPoints", (Alrinor.Sprout.Model.Measures.MeasureBase)null, CheckedConstraints<List<IStereoPair>>.Empty, EnforcedConstraints<List<IStereoPair>>.Empty, false));
			dictionary.Add("GroundControlPointsResult", new PropertyMetadata<IMvsApplication, List<IStereoPair>>("GroundControlPointsResult", (Alrinor.Sprout.Model.Measures.MeasureBase)null, CheckedConstraints<List<IStereoPair>>.Empty, EnforcedConstraints<List<IStereoPair>>.Empty, false));
			dictionary.Add("VerificationGroundControlPoints", new PropertyMetadata<IMvsApplication, List<IStereoPair>>("VerificationGroundControlPoints", (Alrinor.Sprout.Model.Measures.MeasureBase)null, CheckedConstraints<List<IStereoPair>>.Empty, EnforcedConstraints<List<IStereoPair>>.Empty, false));
			dictionary.Add("VerificationGroundControlPointsResult", new PropertyMetadata<IMvsApplication, List<IStereoPair>>("VerificationGroundControlPointsResult", (Alrinor.Sprout.Model.Measures.MeasureBase)null, CheckedConstraints<List<IStereoPair>>.Empty, EnforcedConstraints<List<IStereoPair>>.Empty, false));
			return dictionary;
		}

		[GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
		public static bool AreEqual(IMvsApplication a, IMvsApplication b)
		{
			if (MvsApplicationMetadata.EqualsBuilder.AreInterfaceEqual(a, b))
				return ApplicationMetadata.AreEqual(a, b);
			return false;
		}

		[GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
		public override bool AreInterfaceEqual(object a, object b)
		{
			return MvsApplicationMetadata.AreEqual(a as IMvsApplication, b as IMvsApplication);
		}
	}

	/// <summary>
	/// Represents an MVS application.
	/// </summary>
	[MetadataType(typeof(MvsApplicationMetadata))]
	[global::System.Serializable]
	[GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
	public sealed class MvsApplication : Application, IMvsApplication, IApplication, IMetadataProvider, IEquatable<IApplication>, IEquatable<IMvsApplication>, IEquatable<MvsApplication>
	{
		private static readonly EqualsBuilder<MvsApplication> EqualsBuilder = new EqualsBuilder<MvsApplication>().Compile();
		private static readonly HashCodeBuilder<MvsApplication> HashCodeBuilder = new HashCodeBuilder<MvsApplication>().Compile();
		[DataMember(Name = "or")]
		private string orientationResult;
		[DataMember(Name = "oq")]
		private double orientationQuality;
		[DataMember(Name = "SPC")]
		private IScan sparsePointCloud;
		[DataMember(Name = "DPC")]
		private IScan densePointCloud;
		[DataMember(Name = "O")]
		private IGeoreferencedImage orthophoto;
		[DataMember(Name = "DSM")]
		private ISurface dSM;
		[DataMember(Name = "GPC")]
		private List<IStereoPair> groundControlPoints;
		[DataMember(Name = "GPCR")]
		private List<IStereoPair> groundControlPointsResult;
		[DataMember(Name = "VGPC")]
		private List<IStereoPair> verificationGroundControlPoints;
		[DataMember(Name = "VGPCR")]
		private List<IStereoPair> verificationGroundControlPointsResult;

		public string OrientationResult
		{
			[GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
			get
			{
				return this.orientationResult;
			}
			[GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
			set
			{
				this.ThrowIfReadOnly();
				this.orientationResult = value;
			}
		}

		public double OrientationQuality
		{
			[GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
			get
			{
				return this.orientationQuality;
			}
			[GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
			set
			{
				this.ThrowIfReadOnly();
				this.orientationQuality = value;
			}
		}

		public IScan SparsePointCloud
		{
			[GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
			get
			{
				return this.sparsePointCloud;
			}
			[GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
			set
			{
				this.ThrowIfReadOnly();
				this.sparsePointCloud = value;
			}
		}

		public IScan DensePointCloud
		{
			[GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
			get
			{
				return this.densePointCloud;
			}
			[GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
			set
			{
				this.ThrowIfReadOnly();
				this.densePointCloud = value;
			}
		}

		public IGeoreferencedImage Orthophoto
		{
			[GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
			get
			{
				return this.orthophoto;
			}
			[GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
			set
			{
				this.ThrowIfReadOnly();
				this.orthophoto = value;
			}
		}

		public ISurface DSM
		{
			[GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
			get
			{
				return this.dSM;
			}
			[GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
			set
			{
				this.ThrowIfReadOnly();
				this.dSM = value;
			}
		}

		public List<IStereoPair> GroundControlPoints
		{
			[GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
			get
			{
				return this.groundControlPoints;
			}
			[GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
			set
			{
				this.ThrowIfReadOnly();
				this.groundControlPoints = value;
			}
		}

		public List<IStereoPair> GroundControlPointsResult
		{
			[GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
			get
			{
				return this.groundControlPointsResult;
			}
			[GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
			set
			{
				this.ThrowIfReadOnly();
				this.groundControlPointsResult = value;
			}
		}

		public List<IStereoPair> VerificationGroundControlPoints
		{
			[GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
			get
			{
				return this.verificationGroundControlPoints;
			}
			[GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
			set
			{
				this.ThrowIfReadOnly();
				this.verificationGroundControlPoints = value;
			}
		}

		public List<IStereoPair> VerificationGroundControlPointsResult
		{
			[GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
			get
			{
				return this.verificationGroundControlPointsResult;
			}
			[GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
			set
			{
				this.ThrowIfReadOnly();
				this.verificationGroundControlPointsResult = value;
			}
		}

		/// <summary>
		/// Initializes a new instance.
		/// </summary>
		[GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
		public MvsApplication()
		{
		}

		/// <summary>
		/// Initializes a new instance. The copy is writable.
		/// </summary>
		[GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
		public MvsApplication(MvsApplication other)
		{
			this.CloneFrom(other);
		}

		/// <summary>
		/// Indicates whether this instance and another instance are equal.
		/// </summary>
		/// <returns>True if equal.</returns>
		[GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
		public bool Equals(MvsApplication other)
		{
			if (base.Equals((Application)other))
				return MvsApplication.EqualsBuilder.AreEqual(this, other);
			return false;
		}

		/// <summary>
		/// Indicates whether this instance and another instance are equal. This
		/// is the default implementation from Object.
		/// </summary>
		/// <returns>True if equal.</returns>
		[GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
		public override bool Equals(object obj)
		{
			return this.Equals(obj as MvsApplication);
		}

		/// <summary>
		/// Indicates whether this instance and another instance are equal.
		/// </summary>
		/// <returns>True if equal.</returns>
		[GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
		public bool Equals(IMvsApplication other)
		{
			return MvsApplicationMetadata.AreEqual(this, other);
		}

		/// <summary>
		/// Return a hash code. This is the default implementation from Object.
		/// </summary>
		/// <returns>The hash code.</returns>
		[GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
		public override int GetHashCode()
		{
			return MvsApplication.HashCodeBuilder.ComputeHashCode(this, base.GetHashCode());
		}

		/// <summary>
		/// Makes this instance read-only.
		/// </summary>
		[GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
		public MvsApplication AsReadOnly()
		{
			((DomainObject)this).MakeReadOnly();
			return this;
		}

		/// <summary>
		/// Makes this instance constant.
		/// </summary>
		[GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
		public MvsApplication AsConstant()
		{
			((DomainObject)this).MakeConstant();
			return this;
		}

		/// <summary>
		/// Creates a new instance that is a writable clone
		/// </summary>
		[GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
		public MvsApplication CreateWritableClone()
		{
			return new MvsApplication(this);
		}
	}
}
