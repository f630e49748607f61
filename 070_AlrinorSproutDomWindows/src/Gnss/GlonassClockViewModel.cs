using System;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Model.Windows;

namespace Alrinor.Sprout.Dom.Windows.Gnss
{
	/// <summary>
	/// GlonassClock.
	/// </summary>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
	[MetadataType(typeof(GlonassClockMetadata))]
	public class GlonassClockViewModel : SproutDomainViewModel, IGlonassClock, IMetadataProvider, IEquatable<IGlonassClock>
	{
		#region Fields

		private ushort wN;
		private uint toa;
		private byte transSlotId;
		private byte satType;
		private ushort nA;
		private double tauGps;
		private byte n4;
		private byte kP;
		private double tauGlonass;
		private double b1;
		private double b2;

		#endregion

		/// <summary>
		/// Initializes a new instance of the <see cref="Alrinor.Sprout.Dom.Windows.Gnss.GlonassClockViewModel" /> class.
		/// </summary>
		/// <param name="boxedObject">The boxedObject.</param>
		public GlonassClockViewModel(GlonassClock boxedObject)
			: this()
		{
			if (boxedObject == null)
			{
				throw new ArgumentNullException("boxedObject");
			}

			this.BoxedObject = boxedObject;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="Alrinor.Sprout.Dom.Windows.Gnss.GlonassClockViewModel" /> class.
		/// </summary>
		protected GlonassClockViewModel()
		{
			this.tauGps = double.NaN;
			this.tauGlonass = double.NaN;
			this.b1 = double.NaN;
			this.b2 = double.NaN;
		}

		#region Properties

		/// <summary>
		/// Gets or sets an unsigned integer representing the number of weeks since
		///            Jan-6, 1980. This field completes the reference to the
		///            GPS time. Gap is 10 bits
		/// </summary>
		public ushort WN
		{
			get
			{
				return this.wN;
			}
			set
			{
				if (!object.Equals(value, this.wN))
				{
					this.wN = value;
					base.RaisePropertyChangedEvent("WN");
				}
			}
		}

		/// <summary>
		/// Gets or sets an unsigned integer representing Toa with 900s resolution.
		/// </summary>
		public uint Toa
		{
			get
			{
				return this.toa;
			}
			set
			{
				if (!object.Equals(value, this.toa))
				{
					this.toa = value;
					base.RaisePropertyChangedEvent("Toa");
				}
			}
		}

		/// <summary>
		/// Gets or sets the unsigned integer representing the track number [i.e., channel #]
		///            for transmitting parameters in sub-frame 5, pages 7-11, 13-18, 20, 22-23, 25.
		/// </summary>
		public byte TransSlotId
		{
			get
			{
				return this.transSlotId;
			}
			set
			{
				if (!object.Equals(value, this.transSlotId))
				{
					this.transSlotId = value;
					base.RaisePropertyChangedEvent("TransSlotId");
				}
			}
		}

		/// <summary>
		/// Gets or sets the unsigned integer representing the biased clock second harmonic coefficient.
		/// </summary>
		public byte SatType
		{
			get
			{
				return this.satType;
			}
			set
			{
				if (!object.Equals(value, this.satType))
				{
					this.satType = value;
					base.RaisePropertyChangedEvent("SatType");
				}
			}
		}

		/// <summary>
		/// Gets or sets the unsigned integer representing cesium or rubidium is the onboard clock.
		///            Note: This can also be 0 to indicate that the SV type was not specified [i.e.,
		/// not measured]
		/// </summary>
		public ushort NA
		{
			get
			{
				return this.nA;
			}
			set
			{
				if (!object.Equals(value, this.nA))
				{
					this.nA = value;
					base.RaisePropertyChangedEvent("NA");
				}
			}
		}

		/// <summary>
		/// Gets or sets the signed double representing the PZ-90 time difference between GLONASS and GPS (value of tauGps parameter).
		/// </summary>
		public double TauGps
		{
			get
			{
				return this.tauGps;
			}
			set
			{
				if (!object.Equals(value, this.tauGps))
				{
					this.tauGps = value;
					base.RaisePropertyChangedEvent("TauGps");
				}
			}
		}

		/// <summary>
		/// Gets or sets the unsigned integer representing the GLONASS calendar number of the day
		/// (modulo 1461 = 4 years)
		/// </summary>
		public byte N4
		{
			get
			{
				return this.n4;
			}
			set
			{
				if (!object.Equals(value, this.n4))
				{
					this.n4 = value;
					base.RaisePropertyChangedEvent("N4");
				}
			}
		}

		/// <summary>
		/// Gets or sets the unsigned integer representing the type of problem experienced by the SV:
		///            0 = normal operation; 1 = SV is temporary out of service; 2 = SV will be unavailable;
		///            3 = non-nominal phase ramp. The health summary is represented by the last 4
		///            bits (i.e., MSB = '0' means healthy; MSB = '1' means bad this is in sub-frame 4,
		///            pages 2-5, 7-10 MSB = satellite F or Global Health).
		/// </summary>
		public byte KP
		{
			get
			{
				return this.kP;
			}
			set
			{
				if (!object.Equals(value, this.kP))
				{
					this.kP = value;
					base.RaisePropertyChangedEvent("KP");
				}
			}
		}

		/// <summary>
		/// Gets or sets the signed double representing the correction to L1 SV time relative to GLONASS time (tauN) [s]
		/// </summary>
		public double TauGlonass
		{
			get
			{
				return this.tauGlonass;
			}
			set
			{
				if (!object.Equals(value, this.tauGlonass))
				{
					this.tauGlonass = value;
					base.RaisePropertyChangedEvent("TauGlonass");
				}
			}
		}

		/// <summary>
		/// Gets or sets the signed double representing the clock second harmonic coefficient expressed in units of 2^-30
		/// sec/sec^2 with positive sign and LSB weight equal to 2^-53 = 1.0842022e-19.
		/// </summary>
		public double B1
		{
			get
			{
				return this.b1;
			}
			set
			{
				if (!object.Equals(value, this.b1))
				{
					this.b1 = value;
					base.RaisePropertyChangedEvent("B1");
				}
			}
		}

		/// <summary>
		/// Gets or sets the signed double representing the biased clock second harmonic coefficient expressed in units of 2^-30
		/// sec/sec^3 with positive sign and LSB weight equal to 2^-58 = 3.4694469e-18
		/// </summary>
		public double B2
		{
			get
			{
				return this.b2;
			}
			set
			{
				if (!object.Equals(value, this.b2))
				{
					this.b2 = value;
					base.RaisePropertyChangedEvent("B2");
				}
			}
		}

		#endregion

		#region IEquatable

		/// <summary>
		/// Indicates whether the current object is equal to another object of the same type.
		/// </summary>
		/// <param name="other">An object to compare with this object.</param>
		/// <returns>
		/// true if the current object is equal to the other parameter; otherwise, false.
		/// </returns>
		public bool Equals(IGlonassClock other)
		{
			return GlonassClockMetadata.AreEqual(this, other);
		}

		#endregion
	}
}
