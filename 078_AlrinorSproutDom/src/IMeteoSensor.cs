using System.CodeDom.Compiler;
using System;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Math.Units;

namespace Alrinor.Sprout.Dom
{
	[GeneratedCodeAttribute("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT"), MetadataType(typeof(MeteoSensorMetadata))]
	public interface IMeteoSensor : IMetadataProvider, IEquatable<IMeteoSensor>
	{
		DateTime Created
		{
			get;
			set;
		}

		GPSTime Epoch
		{
			get;
			set;
		}

		string SerialNumber
		{
			get;
			set;
		}

		double DryTemperature
		{
			get;
			set;
		}

		double WetTemperature
		{
			get;
			set;
		}

		double Pressure
		{
			get;
			set;
		}

		double RelativeHumidity
		{
			get;
			set;
		}

		double WindAzimuth
		{
			get;
			set;
		}

		double WindVelocity
		{
			get;
			set;
		}

		double RainIncrement
		{
			get;
			set;
		}

		double HailIncrement
		{
			get;
			set;
		}
	}
}
