using System.CodeDom.Compiler;
using System;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Math.Units;

namespace Alrinor.Sprout.Dom
{
	[GeneratedCodeAttribute("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT"), MetadataType(typeof(TiltSensorMetadata))]
	public interface ITiltSensor : IMetadataProvider, IEquatable<ITiltSensor>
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

		double SensorTemperature
		{
			get;
			set;
		}

		double NorthTilt
		{
			get;
			set;
		}

		double EastTilt
		{
			get;
			set;
		}
	}
}
