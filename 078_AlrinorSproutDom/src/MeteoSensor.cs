using System;
using System.CodeDom.Compiler;
using System.Linq.Expressions;
using System.Runtime.Serialization;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Constraints;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Extensions;

namespace Alrinor.Sprout.Dom
{
	[Serializable]
	[GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
	[MetadataType(typeof(MeteoSensorMetadata))]
	public sealed class MeteoSensor : DomainObject, IMeteoSensor, IMetadataProvider, IEquatable<IMeteoSensor>, IEquatable<MeteoSensor>
	{
		private static readonly EqualsBuilder<MeteoSensor> EqualsBuilder;

		private static readonly HashCodeBuilder<MeteoSensor> HashCodeBuilder;
		[DataMember(Name = "dt")]
		private DateTime created;
		[DataMember(Name = "e")]
		private GPSTime epoch;
		[DataMember(Name = "sn")]
		private string serialNumber;
		[DataMember(Name = "dry")]
		private double dryTemperature;
		[DataMember(Name = "wet")]
		private double wetTemperature;
		[DataMember(Name = "p")]
		private double pressure;
		[DataMember(Name = "rh")]
		private double relativeHumidity;
		[DataMember(Name = "wa")]
		private double windAzimuth;
		[DataMember(Name = "wv")]
		private double windVelocity;
		[DataMember(Name = "ri")]
		private double rainIncrement;
		[DataMember(Name = "hi")]
		private double hailIncrement;
		public MeteoSensor()
		{
			this.dryTemperature = double.NaN;
			this.wetTemperature = double.NaN;
			this.pressure = double.NaN;
			this.relativeHumidity = double.NaN;
			this.windAzimuth = double.NaN;
			this.windVelocity = double.NaN;
			this.rainIncrement = double.NaN;
			this.hailIncrement = double.NaN;
		}
		public MeteoSensor(MeteoSensor other)
		{
			this.dryTemperature = double.NaN;
			this.wetTemperature = double.NaN;
			this.pressure = double.NaN;
			this.relativeHumidity = double.NaN;
			this.windAzimuth = double.NaN;
			this.windVelocity = double.NaN;
			this.rainIncrement = double.NaN;
			this.hailIncrement = double.NaN;
			this.CloneFrom(other);
		}
		public DateTime Created
		{
			get
			{
				return this.created;
			}
			set
			{
				this.ThrowIfReadOnly();
				this.created = value;
			}
		}
		public GPSTime Epoch
		{
			get
			{
				return this.epoch;
			}
			set
			{
				this.ThrowIfReadOnly();
				this.epoch = value;
			}
		}
		public string SerialNumber
		{
			get
			{
				return this.serialNumber;
			}
			set
			{
				this.ThrowIfReadOnly();
				this.serialNumber = value;
			}
		}
		public double DryTemperature
		{
			get
			{
				return this.dryTemperature;
			}
			set
			{
				this.ThrowIfReadOnly();
				this.dryTemperature = value;
			}
		}
		public double WetTemperature
		{
			get
			{
				return this.wetTemperature;
			}
			set
			{
				this.ThrowIfReadOnly();
				this.wetTemperature = value;
			}
		}
		public double Pressure
		{
			get
			{
				return this.pressure;
			}
			set
			{
				this.ThrowIfReadOnly();
				PositiveConstraint<double>.ThrowIfNotSatisfied(value);
				this.pressure = value;
			}
		}
		public double RelativeHumidity
		{
			get
			{
				return this.relativeHumidity;
			}
			set
			{
				this.ThrowIfReadOnly();
				this.relativeHumidity = value;
			}
		}
		public double WindAzimuth
		{
			get
			{
				return this.windAzimuth;
			}
			set
			{
				this.ThrowIfReadOnly();
				this.windAzimuth = value;
			}
		}
		public double WindVelocity
		{
			get
			{
				return this.windVelocity;
			}
			set
			{
				this.ThrowIfReadOnly();
				this.windVelocity = value;
			}
		}
		public double RainIncrement
		{
			get
			{
				return this.rainIncrement;
			}
			set
			{
				this.ThrowIfReadOnly();
				this.rainIncrement = value;
			}
		}
		public double HailIncrement
		{
			get
			{
				return this.hailIncrement;
			}
			set
			{
				this.ThrowIfReadOnly();
				this.hailIncrement = value;
			}
		}
		public bool Equals(MeteoSensor other)
		{
			return other != null && this.GetType() == other.GetType() && MeteoSensor.EqualsBuilder.AreEqual(this, other);
		}
		public override bool Equals(object obj)
		{
			return this.Equals(obj as MeteoSensor);
		}
		public bool Equals(IMeteoSensor other)
		{
			return MeteoSensorMetadata.AreEqual(this, other);
		}
		public override int GetHashCode()
		{
			return MeteoSensor.HashCodeBuilder.ComputeHashCode(this, this.GetType().GetHashCode());
		}
		public MeteoSensor AsReadOnly()
		{
			this.MakeReadOnly();
			return this;
		}
		public MeteoSensor AsConstant()
		{
			this.MakeConstant();
			return this;
		}
		public MeteoSensor CreateWritableClone()
		{
			return new MeteoSensor(this);
		}
		static MeteoSensor()
		{
			HashCodeBuilder<MeteoSensor> hashCodeBuilder = new HashCodeBuilder<MeteoSensor>();
			ParameterExpression parameterExpression = Expression.Parameter(typeof(MeteoSensor), "x");
			HashCodeBuilder<MeteoSensor> hashCodeBuilder2 = hashCodeBuilder.Include<DateTime>(Expression.Lambda<Func<MeteoSensor, DateTime>>(Expression.Property(parameterExpression, typeof(MeteoSensor).GetMethod("get_Created")), new ParameterExpression[]
			{
				parameterExpression
			}));
			parameterExpression = Expression.Parameter(typeof(MeteoSensor), "x");
			HashCodeBuilder<MeteoSensor> hashCodeBuilder3 = hashCodeBuilder2.Include<GPSTime>(Expression.Lambda<Func<MeteoSensor, GPSTime>>(Expression.Property(parameterExpression, typeof(MeteoSensor).GetMethod("get_Epoch")), new ParameterExpression[]
			{
				parameterExpression
			}));
			parameterExpression = Expression.Parameter(typeof(MeteoSensor), "x");
			HashCodeBuilder<MeteoSensor> hashCodeBuilder4 = hashCodeBuilder3.Include<string>(Expression.Lambda<Func<MeteoSensor, string>>(Expression.Property(parameterExpression, typeof(MeteoSensor).GetMethod("get_SerialNumber")), new ParameterExpression[]
			{
				parameterExpression
			}));
			parameterExpression = Expression.Parameter(typeof(MeteoSensor), "x");
			HashCodeBuilder<MeteoSensor> hashCodeBuilder5 = hashCodeBuilder4.Include<double>(Expression.Lambda<Func<MeteoSensor, double>>(Expression.Property(parameterExpression, typeof(MeteoSensor).GetMethod("get_DryTemperature")), new ParameterExpression[]
			{
				parameterExpression
			}));
			parameterExpression = Expression.Parameter(typeof(MeteoSensor), "x");
			HashCodeBuilder<MeteoSensor> hashCodeBuilder6 = hashCodeBuilder5.Include<double>(Expression.Lambda<Func<MeteoSensor, double>>(Expression.Property(parameterExpression, typeof(MeteoSensor).GetMethod("get_WetTemperature")), new ParameterExpression[]
			{
				parameterExpression
			}));
			parameterExpression = Expression.Parameter(typeof(MeteoSensor), "x");
			HashCodeBuilder<MeteoSensor> hashCodeBuilder7 = hashCodeBuilder6.Include<double>(Expression.Lambda<Func<MeteoSensor, double>>(Expression.Property(parameterExpression, typeof(MeteoSensor).GetMethod("get_Pressure")), new ParameterExpression[]
			{
				parameterExpression
			}));
			parameterExpression = Expression.Parameter(typeof(MeteoSensor), "x");
			HashCodeBuilder<MeteoSensor> hashCodeBuilder8 = hashCodeBuilder7.Include<double>(Expression.Lambda<Func<MeteoSensor, double>>(Expression.Property(parameterExpression, typeof(MeteoSensor).GetMethod("get_RelativeHumidity")), new ParameterExpression[]
			{
				parameterExpression
			}));
			parameterExpression = Expression.Parameter(typeof(MeteoSensor), "x");
			HashCodeBuilder<MeteoSensor> hashCodeBuilder9 = hashCodeBuilder8.Include<double>(Expression.Lambda<Func<MeteoSensor, double>>(Expression.Property(parameterExpression, typeof(MeteoSensor).GetMethod("get_WindAzimuth")), new ParameterExpression[]
			{
				parameterExpression
			}));
			parameterExpression = Expression.Parameter(typeof(MeteoSensor), "x");
			HashCodeBuilder<MeteoSensor> hashCodeBuilder10 = hashCodeBuilder9.Include<double>(Expression.Lambda<Func<MeteoSensor, double>>(Expression.Property(parameterExpression, typeof(MeteoSensor).GetMethod("get_WindVelocity")), new ParameterExpression[]
			{
				parameterExpression
			}));
			parameterExpression = Expression.Parameter(typeof(MeteoSensor), "x");
			HashCodeBuilder<MeteoSensor> hashCodeBuilder11 = hashCodeBuilder10.Include<double>(Expression.Lambda<Func<MeteoSensor, double>>(Expression.Property(parameterExpression, typeof(MeteoSensor).GetMethod("get_RainIncrement")), new ParameterExpression[]
			{
				parameterExpression
			}));
			parameterExpression = Expression.Parameter(typeof(MeteoSensor), "x");
			MeteoSensor.HashCodeBuilder = hashCodeBuilder11.Include<double>(Expression.Lambda<Func<MeteoSensor, double>>(Expression.Property(parameterExpression, typeof(MeteoSensor).GetMethod("get_HailIncrement")), new ParameterExpression[]
			{
				parameterExpression
			})).Compile();
			EqualsBuilder<MeteoSensor> equalsBuilder = new EqualsBuilder<MeteoSensor>();
			parameterExpression = Expression.Parameter(typeof(MeteoSensor), "x");
			EqualsBuilder<MeteoSensor> equalsBuilder2 = equalsBuilder.Include<DateTime>(Expression.Lambda<Func<MeteoSensor, DateTime>>(Expression.Property(parameterExpression, typeof(MeteoSensor).GetMethod("get_Created")), new ParameterExpression[]
			{
				parameterExpression
			}));
			parameterExpression = Expression.Parameter(typeof(MeteoSensor), "x");
			EqualsBuilder<MeteoSensor> equalsBuilder3 = equalsBuilder2.Include<GPSTime>(Expression.Lambda<Func<MeteoSensor, GPSTime>>(Expression.Property(parameterExpression, typeof(MeteoSensor).GetMethod("get_Epoch")), new ParameterExpression[]
			{
				parameterExpression
			}));
			parameterExpression = Expression.Parameter(typeof(MeteoSensor), "x");
			EqualsBuilder<MeteoSensor> equalsBuilder4 = equalsBuilder3.Include(Expression.Lambda<Func<MeteoSensor, string>>(Expression.Property(parameterExpression, typeof(MeteoSensor).GetMethod("get_SerialNumber")), new ParameterExpression[]
			{
				parameterExpression
			}));
			parameterExpression = Expression.Parameter(typeof(MeteoSensor), "x");
			EqualsBuilder<MeteoSensor> equalsBuilder5 = equalsBuilder4.Include<double>(Expression.Lambda<Func<MeteoSensor, double>>(Expression.Property(parameterExpression, typeof(MeteoSensor).GetMethod("get_DryTemperature")), new ParameterExpression[]
			{
				parameterExpression
			}));
			parameterExpression = Expression.Parameter(typeof(MeteoSensor), "x");
			EqualsBuilder<MeteoSensor> equalsBuilder6 = equalsBuilder5.Include<double>(Expression.Lambda<Func<MeteoSensor, double>>(Expression.Property(parameterExpression, typeof(MeteoSensor).GetMethod("get_WetTemperature")), new ParameterExpression[]
			{
				parameterExpression
			}));
			parameterExpression = Expression.Parameter(typeof(MeteoSensor), "x");
			EqualsBuilder<MeteoSensor> equalsBuilder7 = equalsBuilder6.Include<double>(Expression.Lambda<Func<MeteoSensor, double>>(Expression.Property(parameterExpression, typeof(MeteoSensor).GetMethod("get_Pressure")), new ParameterExpression[]
			{
				parameterExpression
			}));
			parameterExpression = Expression.Parameter(typeof(MeteoSensor), "x");
			EqualsBuilder<MeteoSensor> equalsBuilder8 = equalsBuilder7.Include<double>(Expression.Lambda<Func<MeteoSensor, double>>(Expression.Property(parameterExpression, typeof(MeteoSensor).GetMethod("get_RelativeHumidity")), new ParameterExpression[]
			{
				parameterExpression
			}));
			parameterExpression = Expression.Parameter(typeof(MeteoSensor), "x");
			EqualsBuilder<MeteoSensor> equalsBuilder9 = equalsBuilder8.Include<double>(Expression.Lambda<Func<MeteoSensor, double>>(Expression.Property(parameterExpression, typeof(MeteoSensor).GetMethod("get_WindAzimuth")), new ParameterExpression[]
			{
				parameterExpression
			}));
			parameterExpression = Expression.Parameter(typeof(MeteoSensor), "x");
			EqualsBuilder<MeteoSensor> equalsBuilder10 = equalsBuilder9.Include<double>(Expression.Lambda<Func<MeteoSensor, double>>(Expression.Property(parameterExpression, typeof(MeteoSensor).GetMethod("get_WindVelocity")), new ParameterExpression[]
			{
				parameterExpression
			}));
			parameterExpression = Expression.Parameter(typeof(MeteoSensor), "x");
			EqualsBuilder<MeteoSensor> equalsBuilder11 = equalsBuilder10.Include<double>(Expression.Lambda<Func<MeteoSensor, double>>(Expression.Property(parameterExpression, typeof(MeteoSensor).GetMethod("get_RainIncrement")), new ParameterExpression[]
			{
				parameterExpression
			}));
			parameterExpression = Expression.Parameter(typeof(MeteoSensor), "x");
			MeteoSensor.EqualsBuilder = equalsBuilder11.Include<double>(Expression.Lambda<Func<MeteoSensor, double>>(Expression.Property(parameterExpression, typeof(MeteoSensor).GetMethod("get_HailIncrement")), new ParameterExpression[]
			{
				parameterExpression
			})).Compile();
		}
	}
}
