using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Xml.Serialization;
namespace Alrinor.Sprout.Dom.Imaging;

[GeneratedCode("System.Xml", "4.7.3056.0")]
[DesignerCategory("code")]
[DebuggerStepThrough]
[XmlType(AnonymousType = true, Namespace = "http://maker.example/sprout/schema/cameraSensors-1.0")]
public class CameraModel
{
	private string sensorDescription;

	private double sensorWidthMM;

	private double sensorHeightMM;

	private int sensorWidthPixels;

	private int sensorHeightPixels;

	private string name;

	public string SensorDescription
	{
		get
		{
			return sensorDescription;
		}
		set
		{
			sensorDescription = value;
		}
	}

	public double SensorWidthMM
	{
		get
		{
			return sensorWidthMM;
		}
		set
		{
			sensorWidthMM = value;
		}
	}

	public double SensorHeightMM
	{
		get
		{
			return sensorHeightMM;
		}
		set
		{
			sensorHeightMM = value;
		}
	}

	public int SensorWidthPixels
	{
		get
		{
			return sensorWidthPixels;
		}
		set
		{
			sensorWidthPixels = value;
		}
	}

	public int SensorHeightPixels
	{
		get
		{
			return sensorHeightPixels;
		}
		set
		{
			sensorHeightPixels = value;
		}
	}

	[XmlAttribute]
	public string Name
	{
		get
		{
			return name;
		}
		set
		{
			name = value;
		}
	}
}
