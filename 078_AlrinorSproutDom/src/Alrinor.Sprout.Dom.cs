using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Drawing.Imaging;
using System.Globalization;
using System.Runtime.Serialization;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Media;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Constraints;
using Alrinor.Sprout.Model.Measures;
using Alrinor.Sprout.Utility;
using NLog;

namespace Alrinor.Sprout.Dom
{
	[Serializable]
	public struct VersionInfo : IEquatable<VersionInfo>
	{
		public VersionInfo(VersionInfo other)
		{
			this = other;
		}
		// Written for 101 (Alrinor.Sprout.Data.TrimbleXml), which keeps a job file's version as major and minor.
		public VersionInfo(int major, int minor)
		{
			this = default(VersionInfo);
			Major = major;
			Minor = minor;
		}
		
		public int Major;
		public int Minor;
		public int Patch;
		public int Revision;
		public string VersionText;
		
		public static bool operator ==(VersionInfo left, VersionInfo right)
		{
			return left.Equals(right);
		}
		
		public static bool operator !=(VersionInfo left, VersionInfo right)
		{
			return !(left == right);
		}

		#region IEquatable<VersionInfo> Members

		public bool Equals(VersionInfo other)
		{
			return Major == other.Major && Minor == other.Minor && Revision == other.Revision && Patch == other.Patch && string.Equals(VersionText, other.VersionText);
		}

		#endregion

		public override bool Equals(object obj)
		{
			if (ReferenceEquals(null, obj)) return false;
			return obj is VersionInfo && Equals((VersionInfo) obj);
		}

		public override int GetHashCode()
		{
			unchecked
			{
				int hashCode = Major.GetHashCode();
				hashCode ^= 17 * Minor.GetHashCode();
				hashCode ^= 31 * Revision.GetHashCode();
				hashCode ^= 57 * Patch.GetHashCode();
				if (VersionText != null) hashCode ^= 63 * VersionText.GetHashCode();
				return hashCode;
			}
		}

		public override string ToString()
		{
			if (VersionText != null) 
			{
				return VersionText;
			}
			if (Patch == 0 && Revision == 0) 
			{
				return string.Format(CultureInfo.InvariantCulture, "{0}.{1}", Major, Minor);
			}
			return string.Format(CultureInfo.InvariantCulture, "{0}.{1}.{2}.{3}", Major, Minor, Revision, Patch);
		}
	}

	[Serializable]
	[GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
	[MetadataType(typeof(InclinationMetadata))]
	public sealed class Inclination : DomainObject, IInclination, IMetadataProvider, IEquatable<IInclination>, IEquatable<Inclination>
	{
		[DataMember(Name="l")]
		private double length;
		
		[DataMember(Name="c")]
		private double cross;
		
		private static readonly EqualsBuilder<Inclination> EqualsBuilder;
		
		private static readonly HashCodeBuilder<Inclination> HashCodeBuilder;
		
		static Inclination()
		{
			EqualsBuilder = new EqualsBuilder<Inclination>().Include((Inclination obj) => obj.Length).Include((Inclination obj) => obj.Cross).Compile();
			HashCodeBuilder = new HashCodeBuilder<Inclination>().Include((Inclination obj) => obj.Length).Include((Inclination obj) => obj.Cross).Compile();
		}

		public Inclination()
		{
		}
		
		public Inclination(Inclination other)
		{
			CloneFrom(other);
		}
		
		public double Length
		{
			get
			{
				return length;
			}
			set
			{
				this.ThrowIfReadOnly();
				length = value;
			}
		}
		
		public double Cross
		{
			get
			{
				return cross;
			}
			set
			{
				this.ThrowIfReadOnly();
				cross = value;
			}
		}
		
		public bool Equals(Inclination other)
		{
			if ((object)other == null)
			{
				return false;
			}
			if (other.GetType() != GetType())
			{
				return false;
			}
			return EqualsBuilder.AreEqual(this, other);
		}
		
		public override bool Equals(object obj)
		{
			return Equals(obj as Inclination);
		}
		
		public bool Equals(IInclination other)
		{
		    return InclinationMetadata.AreEqual(this, other);
		}
		
		public override int GetHashCode()
		{
			return HashCodeBuilder.ComputeHashCode(this, GetType().GetHashCode());
		}
		
		public Inclination AsReadOnly()
		{
			MakeReadOnly();
			return this;
		}

		public Inclination AsConstant()
		{
			MakeConstant();
			return this;
		}
		
		public Inclination CreateWritableClone()
		{
			return new Inclination(this);
		}
	}

	[Serializable]
	[GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
	public sealed class InclinationMetadata : MetadataObject
	{
		private static readonly Lazy<IDictionary<string, IPropertyMetadata>> properties;
		
		private static readonly EqualsBuilder<IInclination> EqualsBuilder;
		
		static InclinationMetadata()
		{
			EqualsBuilder = new EqualsBuilder<IInclination>().Include((IInclination obj) => obj.Length).Include((IInclination obj) => obj.Cross).Compile();
			properties = new Lazy<IDictionary<string, IPropertyMetadata>>(CreateProperties);
		}
		
		public override IDictionary<string, IPropertyMetadata> Properties
		{
			get
			{
				return properties.Value;
			}
		}
		
		public override Type DomType
		{
			get
			{
				return typeof(Inclination);
			}
		}
		
		public override Type InterfaceType
		{
			get
			{
				return typeof(IInclination);
			}
		}
		
		public static bool AreEqual(IInclination a, IInclination b)
		{
			return EqualsBuilder.AreInterfaceEqual(a, b);
		}
		
		public override bool AreInterfaceEqual(object a, object b)
		{
			return AreEqual(a as IInclination, b as IInclination);
		}
		
		private static Dictionary<string, IPropertyMetadata> CreateProperties()
		{
			return new Dictionary<string, IPropertyMetadata>{{"Length", new PropertyMetadata<IInclination, double>("Length", new Angle(false), CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false)}, {"Cross", new PropertyMetadata<IInclination, double>("Cross", new Angle(false), CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false)}};
		}
	}
}
