using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Media;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Constraints;
using Alrinor.Sprout.Model.Measures;
using Alrinor.Sprout.Utility;
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using System.Collections.Generic;

namespace Alrinor.Sprout.Dom.Gnss
{
	[Serializable]
	[MetadataType(typeof(GNSSAntennaCalibrationMetadata))]
	[System.CodeDom.Compiler.GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
	public sealed class GNSSAntennaCalibration : DomainObject, IGNSSAntennaCalibration, IMetadataProvider, IEquatable<IGNSSAntennaCalibration>, IEquatable<GNSSAntennaCalibration>
	{
		public GNSSAntennaCalibration()
		{
			azimuthInterval = double.NaN;
			zenithInterval = double.NaN;
			minZenith = double.NaN;
			maxZenith = double.NaN;
		}

		// copy constructor
		public GNSSAntennaCalibration(GNSSAntennaCalibration other)
		{
			azimuthInterval = double.NaN;
			zenithInterval = double.NaN;
			minZenith = double.NaN;
			maxZenith = double.NaN;

			CloneFrom(other);
		}

		static EqualsBuilder<GNSSAntennaCalibration> EqualsBuilder;
		static HashCodeBuilder<GNSSAntennaCalibration> HashCodeBuilder;

		[DataMember(Name = "DS")]
		IDataSource dataSource;
		public IDataSource DataSource
		{
			get
			{
				return dataSource;
			}
			set
			{
				ThrowIfReadOnly(); 

				dataSource = value;
			}
		}

		[DataMember(Name = "dt")]
		System.DateTime calibrated;
		public System.DateTime Calibrated
		{
			get
			{
				return calibrated;
			}
			set
			{
				ThrowIfReadOnly();

				calibrated = value;
			}
		}

		[DataMember(Name = "a")]
		string agency;
		public string Agency
		{
			get
			{
				return agency;
			}
			set
			{
				ThrowIfReadOnly();

				agency = value;
			}
		}

		[DataMember(Name = "m")]
		AntennaCalibrationMethod method;
		public AntennaCalibrationMethod Method
		{
			get
			{
				return method;
			}
			set
			{
				ThrowIfReadOnly(); 

				method = value;
			}
		}

		[DataMember(Name = "ck")]
		AntennaCorrectionKind correctionKind;
		public AntennaCorrectionKind CorrectionKind
		{
			get
			{
				return correctionKind;
			}
			set
			{
				ThrowIfReadOnly();

				correctionKind = value;
			}
		}

		[DataMember(Name = "acf")]
		GNSSAntennaCalibrationFlags calibrationFlags;
		public GNSSAntennaCalibrationFlags CalibrationFlags
		{
			get
			{
				return calibrationFlags;
			}
			set
			{
				ThrowIfReadOnly(); 

				calibrationFlags = value;
			}
		}

		[DataMember(Name = "ai")]
		double azimuthInterval;
		public double AzimuthInterval
		{
			get
			{
				return azimuthInterval;
			}
			set
			{
				ThrowIfReadOnly(); 

				PositiveConstraint<double>.ThrowIfNotSatisfied(value);

				azimuthInterval = value;
			}
		}

		[DataMember(Name = "zi")]
		double zenithInterval;
		public double ZenithInterval
		{
			get
			{
				return zenithInterval;
			}
			set
			{
				ThrowIfReadOnly();

				PositiveConstraint<double>.ThrowIfNotSatisfied(value);

				zenithInterval = value;
			}
		}

		[DataMember(Name = "minz")]
		double minZenith;
		public double MinZenith
		{
			get
			{
				return minZenith;
			}
			set
			{
				ThrowIfReadOnly(); 

				PositiveConstraint<double>.ThrowIfNotSatisfied(value);
				
				minZenith = value;
			}
		}

		[DataMember(Name = "maxz")]
		double maxZenith;
		public double MaxZenith
		{
			get
			{
				return maxZenith;
			}
			set
			{
				ThrowIfReadOnly(); 

				PositiveConstraint<double>.ThrowIfNotSatisfied(value);
				
				maxZenith = value;
			}
		}

		[DataMember(Name = "o")]
		IDictionary<GNSSFrequency, IGNSSAntennaFrequencyCalibration> calibrationValues;
		public IDictionary<GNSSFrequency, IGNSSAntennaFrequencyCalibration> CalibrationValues
		{
			get
			{
				return calibrationValues;
			}
			set
			{
				ThrowIfReadOnly();
				
				calibrationValues = value;
			}
		}

		[DataMember(Name = "d")]
		string description;
		public string Description
		{
			get
			{
				return description;
			}
			set
			{
				ThrowIfReadOnly();

				description = value;
			}
		}

		[DataMember(Name = "sa")]
		string sourceAgency;
		public string SourceAgency
		{
			get
			{
				return sourceAgency;
			}
			set
			{
				ThrowIfReadOnly();

				sourceAgency = value;
			}
		}

		public bool Equals(GNSSAntennaCalibration other)
		{
			if (other == null || GetType() != other.GetType())
			{
				return false;
			}

			return EqualsBuilder.AreEqual(this, other);
		}

		public override bool Equals(object obj)
		{
			return this.Equals(obj as GNSSAntennaCalibration);
		}

		public bool Equals(IGNSSAntennaCalibration other)
		{
			return GNSSAntennaCalibrationMetadata.AreEqual(this, other);
		}

		public override int GetHashCode()
		{
			return HashCodeBuilder.ComputeHashCode(this, GetType().GetHashCode());
		}

		public GNSSAntennaCalibration AsReadOnly()
		{
			MakeReadOnly();

			return this;
		}

		public GNSSAntennaCalibration AsConstant()
		{
			MakeConstant();

			return this;
		}

        public GNSSAntennaCalibration CreateWritableClone()
        {
			return new GNSSAntennaCalibration(this);
        }
    }
}
