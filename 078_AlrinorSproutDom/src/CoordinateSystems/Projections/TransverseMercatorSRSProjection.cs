/*
 * Holds the parameters of a transverse Mercator projection as plain double values that
 * XmlSerializer reads from and writes to attributes named after each property. No computation
 * happens here; each property only gets or sets its backing field. Other code is left to read
 * these values and apply them.
 */
using System.Xml.Serialization;

using Alrinor.Sprout.Math;

namespace Alrinor.Sprout.Dom.CoordinateSystems.Projections
{
	/// <summary>
	/// The implicit public parameterless constructor lets XmlSerializer build instances, and every
	/// field starts at 0.0, so an attribute missing from the XML leaves that value at zero.
	/// </summary>
	public sealed class TransverseMercatorSRSProjection
	{
		private double falseE;

		private double falseN;

		private double lambda0;

		private double phi0;

		private double scale;

		private double zoneWidth;

		private double shiftX;

		private double shiftY;

		private double scaleFactor;

		private double rotation;

		private double rotationX;

		private double rotationY;

		/// <summary>
		/// XmlSerializer matches these attribute names exactly, so renaming one changes which XML
		/// attribute is read and written.
		/// </summary>
		[XmlAttribute("FalseE")]
		public double FalseE
		{
			get
			{
				return falseE;
			}
			set
			{
				falseE = value;
			}
		}

		[XmlAttribute("FalseN")]
		public double FalseN
		{
			get
			{
				return falseN;
			}
			set
			{
				falseN = value;
			}
		}

		[XmlAttribute("Lambda0")]
		public double Lambda0
		{
			get
			{
				return lambda0;
			}
			set
			{
				lambda0 = value;
			}
		}

		[XmlAttribute("Phi0")]
		public double Phi0
		{
			get
			{
				return phi0;
			}
			set
			{
				phi0 = value;
			}
		}

		[XmlAttribute("Scale")]
		public double Scale
		{
			get
			{
				return scale;
			}
			set
			{
				scale = value;
			}
		}

		[XmlAttribute("ZoneWidth")]
		public double ZoneWidth
		{
			get
			{
				return zoneWidth;
			}
			set
			{
				zoneWidth = value;
			}
		}

		[XmlAttribute("ShiftX")]
		public double ShiftX
		{
			get
			{
				return shiftX;
			}
			set
			{
				shiftX = value;
			}
		}

		[XmlAttribute("ShiftY")]
		public double ShiftY
		{
			get
			{
				return shiftY;
			}
			set
			{
				shiftY = value;
			}
		}

		/// <summary>
		/// ScaleFactor is stored apart from Scale, and this class keeps no link between the two
		/// values.
		/// </summary>
		[XmlAttribute("ScaleFactor")]
		public double ScaleFactor
		{
			get
			{
				return scaleFactor;
			}
			set
			{
				scaleFactor = value;
			}
		}

		[XmlAttribute("Rotation")]
		public double Rotation
		{
			get
			{
				return rotation;
			}
			set
			{
				rotation = value;
			}
		}

		[XmlAttribute("RotationX")]
		public double RotationX
		{
			get
			{
				return rotationX;
			}
			set
			{
				rotationX = value;
			}
		}

		[XmlAttribute("RotationY")]
		public double RotationY
		{
			get
			{
				return rotationY;
			}
			set
			{
				rotationY = value;
			}
		}
	}
}
