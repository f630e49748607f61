namespace Alrinor.Sprout.Dom.Windows.Gnss
{
	using System;
	using System.CodeDom.Compiler;
	using System.Diagnostics.CodeAnalysis;
	using Alrinor.Sprout.Dom.Gnss;
	using Alrinor.Sprout.Math.Units;
	using Alrinor.Sprout.Model;
	using Alrinor.Sprout.Model.Windows;
	using Alrinor.Sprout.Dom.Windows;

	/// <summary>
	/// View model implementation for <see cref="IGNSSBaseline" />.
	/// </summary>
	/// <remarks>For property level documentation refer to <see cref="IGNSSBaseline" />.</remarks>
	[GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
	[MetadataType(typeof(GNSSBaselineMetadata))]
	public class VirtualGNSSBaselineViewModel : GNSSMeasurementViewModel, IGNSSBaseline
	{
		#region Fields

		/// <summary>
		/// Storage for value represented by property <see cref="OccupationTime" />.
		/// </summary>
		private TimeSpan occupationTime;
		/// <summary>
		/// Storage for value represented by property <see cref="DOP" />.
		/// </summary>
		private IGNSSDOP dOP;
		/// <summary>
		/// Storage for value represented by property <see cref="MinDOP" />.
		/// </summary>
		private IGNSSDOP minDOP;
		/// <summary>
		/// Storage for value represented by property <see cref="MaxDOP" />.
		/// </summary>
		private IGNSSDOP maxDOP;
		/// <summary>
		/// Storage for value represented by property <see cref="Velocity" />.
		/// </summary>
		private IGNSSVelocity velocity;
		/// <summary>
		/// Storage for value represented by property <see cref="GpsSvInfo" />.
		/// </summary>
		private IGNSSSvInfo gpsSvInfo;
		/// <summary>
		/// Storage for value represented by property <see cref="GlonassSvInfo" />.
		/// </summary>
		private IGNSSSvInfo glonassSvInfo;
		/// <summary>
		/// Storage for value represented by property <see cref="GalileoSvInfo" />.
		/// </summary>
		private IGNSSSvInfo galileoSvInfo;
		/// <summary>
		/// Storage for value represented by property <see cref="BeidouSvInfo" />.
		/// </summary>
		private IGNSSSvInfo beidouSvInfo;
		/// <summary>
		/// Storage for value represented by property <see cref="QzssSvInfo" />.
		/// </summary>
		private IGNSSSvInfo qzssSvInfo;

		#endregion Fields

		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="VirtualGNSSBaselineViewModel" /> class. 
		/// </summary>
		/// <param name="boxedObject"><see cref="VirtualGNSSBaseline" /> to be boxed.</param>
		/// <exception cref="ArgumentNullException">Thrown if <paramref name="boxedObject" /> is <c>null</c>.</exception>
		public VirtualGNSSBaselineViewModel(VirtualGNSSBaseline boxedObject) : this()
		{
			if (boxedObject == null)
			{
				throw new ArgumentNullException(nameof(boxedObject));
			}

			BoxedObject = boxedObject;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="VirtualGNSSBaselineViewModel" /> class. 
		/// </summary>
		protected VirtualGNSSBaselineViewModel() { }

		#endregion Constructors

		#region Properties

		/// <summary>
		/// Gets or sets <see cref="IGNSSBaseline.OccupationTime" />.
		/// </summary>
		/// <seealso cref="IGNSSBaseline.OccupationTime" />.
		public TimeSpan OccupationTime
		{
			get
			{
				return occupationTime;
			}

			set
			{
				if (Equals(value, occupationTime))
				{
					return;
				}

				occupationTime = value;

				RaisePropertyChangedEvent(nameof(OccupationTime));
			}
		}

		/// <summary>
		/// Gets or sets <see cref="IGNSSBaseline.DOP" />.
		/// </summary>
		/// <seealso cref="IGNSSBaseline.DOP" />.
		public IGNSSDOP DOP
		{
			get
			{ 
				return dOP; 
			}

			set
			{
				if (value == dOP)
				{
					return;
				}

				dOP = value;

				RaisePropertyChangedEvent(nameof(DOP));
			}
		}

		/// <summary>
		/// Gets or sets <see cref="IGNSSBaseline.MinDOP" />.
		/// </summary>
		/// <seealso cref="IGNSSBaseline.MinDOP" />.
		public IGNSSDOP MinDOP
		{
			get
			{ 
				return minDOP; 
			}

			set
			{
				if (value == minDOP)
				{
					return;
				}

				minDOP = value;

				RaisePropertyChangedEvent(nameof(MinDOP));
			}
		}

		/// <summary>
		/// Gets or sets <see cref="IGNSSBaseline.MaxDOP" />.
		/// </summary>
		/// <seealso cref="IGNSSBaseline.MaxDOP" />.
		public IGNSSDOP MaxDOP
		{
			get
			{ 
				return maxDOP; 
			}

			set
			{
				if (value == maxDOP)
				{
					return;
				}

				maxDOP = value;

				RaisePropertyChangedEvent(nameof(MaxDOP));
			}
		}

		/// <summary>
		/// Gets or sets <see cref="IGNSSBaseline.Velocity" />.
		/// </summary>
		/// <seealso cref="IGNSSBaseline.Velocity" />.
		public IGNSSVelocity Velocity
		{
			get
			{ 
				return velocity; 
			}

			set
			{
				if (value == velocity)
				{
					return;
				}

				velocity = value;

				RaisePropertyChangedEvent(nameof(Velocity));
			}
		}

		/// <summary>
		/// Gets or sets <see cref="IGNSSBaseline.GpsSvInfo" />.
		/// </summary>
		/// <seealso cref="IGNSSBaseline.GpsSvInfo" />.
		public IGNSSSvInfo GpsSvInfo
		{
			get
			{ 
				return gpsSvInfo; 
			}

			set
			{
				if (value == gpsSvInfo)
				{
					return;
				}

				gpsSvInfo = value;

				RaisePropertyChangedEvent(nameof(GpsSvInfo));
			}
		}

		/// <summary>
		/// Gets or sets <see cref="IGNSSBaseline.GlonassSvInfo" />.
		/// </summary>
		/// <seealso cref="IGNSSBaseline.GlonassSvInfo" />.
		public IGNSSSvInfo GlonassSvInfo
		{
			get
			{ 
				return glonassSvInfo; 
			}

			set
			{
				if (value == glonassSvInfo)
				{
					return;
				}

				glonassSvInfo = value;

				RaisePropertyChangedEvent(nameof(GlonassSvInfo));
			}
		}

		/// <summary>
		/// Gets or sets <see cref="IGNSSBaseline.GalileoSvInfo" />.
		/// </summary>
		/// <seealso cref="IGNSSBaseline.GalileoSvInfo" />.
		public IGNSSSvInfo GalileoSvInfo
		{
			get
			{ 
				return galileoSvInfo; 
			}

			set
			{
				if (value == galileoSvInfo)
				{
					return;
				}

				galileoSvInfo = value;

				RaisePropertyChangedEvent(nameof(GalileoSvInfo));
			}
		}

		/// <summary>
		/// Gets or sets <see cref="IGNSSBaseline.BeidouSvInfo" />.
		/// </summary>
		/// <seealso cref="IGNSSBaseline.BeidouSvInfo" />.
		public IGNSSSvInfo BeidouSvInfo
		{
			get
			{ 
				return beidouSvInfo; 
			}

			set
			{
				if (value == beidouSvInfo)
				{
					return;
				}

				beidouSvInfo = value;

				RaisePropertyChangedEvent(nameof(BeidouSvInfo));
			}
		}

		/// <summary>
		/// Gets or sets <see cref="IGNSSBaseline.QzssSvInfo" />.
		/// </summary>
		/// <seealso cref="IGNSSBaseline.QzssSvInfo" />.
		public IGNSSSvInfo QzssSvInfo
		{
			get
			{ 
				return qzssSvInfo; 
			}

			set
			{
				if (value == qzssSvInfo)
				{
					return;
				}

				qzssSvInfo = value;

				RaisePropertyChangedEvent(nameof(QzssSvInfo));
			}
		}

		#endregion Properties

		#region Methods

		/// <summary>
		/// Determines whether this instance equals to the given <see cref="IGNSSBaseline" />.
		/// </summary>
		/// <param name="other">The object to compare.</param>
		/// <returns><c>true</c>, if equals.</returns>
		public bool Equals(IGNSSBaseline other)
		{
			return GNSSBaselineMetadata.AreEqual(this, other);
		}

		#endregion Methods
	}

	/// <summary>
	/// View model implementation for <see cref="IGNSSDOP" />.
	/// </summary>
	/// <remarks>For property level documentation refer to <see cref="IGNSSDOP" />.</remarks>
	[GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
	[MetadataType(typeof(GNSSDOPMetadata))]
	public class GNSSDOPViewModel : SproutDomainViewModel, IGNSSDOP
	{
		#region Fields

		/// <summary>
		/// Storage for value represented by property <see cref="Epoch" />.
		/// </summary>
		private GPSTime epoch;
		/// <summary>
		/// Storage for value represented by property <see cref="PDOP" />.
		/// </summary>
		private double pDOP;
		/// <summary>
		/// Storage for value represented by property <see cref="HDOP" />.
		/// </summary>
		private double hDOP;
		/// <summary>
		/// Storage for value represented by property <see cref="GDOP" />.
		/// </summary>
		private double gDOP;
		/// <summary>
		/// Storage for value represented by property <see cref="VDOP" />.
		/// </summary>
		private double vDOP;
		/// <summary>
		/// Storage for value represented by property <see cref="TDOP" />.
		/// </summary>
		private double tDOP;

		#endregion Fields

		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="GNSSDOPViewModel" /> class. 
		/// </summary>
		/// <param name="boxedObject"><see cref="GNSSDOP" /> to be boxed.</param>
		/// <exception cref="ArgumentNullException">Thrown if <paramref name="boxedObject" /> is <c>null</c>.</exception>
		public GNSSDOPViewModel(GNSSDOP boxedObject) : this()
		{
			if (boxedObject == null)
			{
				throw new ArgumentNullException(nameof(boxedObject));
			}

			BoxedObject = boxedObject;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="GNSSDOPViewModel" /> class. 
		/// </summary>
		protected GNSSDOPViewModel() 
		{
			this.pDOP = double.NaN;
			this.hDOP = double.NaN;
			this.gDOP = double.NaN;
			this.vDOP = double.NaN;
			this.tDOP = double.NaN;
		}

		#endregion Constructors

		#region Properties

		/// <summary>
		/// Gets or sets <see cref="IGNSSDOP.Epoch" />.
		/// </summary>
		/// <seealso cref="IGNSSDOP.Epoch" />.
		public GPSTime Epoch
		{
			get
			{
				return epoch;
			}

			set
			{
				if (Equals(value, epoch))
				{
					return;
				}

				epoch = value;

				RaisePropertyChangedEvent(nameof(Epoch));
			}
		}

		/// <summary>
		/// Gets or sets <see cref="IGNSSDOP.PDOP" />.
		/// </summary>
		/// <seealso cref="IGNSSDOP.PDOP" />.
		public double PDOP
		{
			get
			{
				return pDOP;
			}

			set
			{
				if (Equals(value, pDOP))
				{
					return;
				}

				pDOP = value;

				RaisePropertyChangedEvent(nameof(PDOP));
			}
		}

		/// <summary>
		/// Gets or sets <see cref="IGNSSDOP.HDOP" />.
		/// </summary>
		/// <seealso cref="IGNSSDOP.HDOP" />.
		public double HDOP
		{
			get
			{
				return hDOP;
			}

			set
			{
				if (Equals(value, hDOP))
				{
					return;
				}

				hDOP = value;

				RaisePropertyChangedEvent(nameof(HDOP));
			}
		}

		/// <summary>
		/// Gets or sets <see cref="IGNSSDOP.GDOP" />.
		/// </summary>
		/// <seealso cref="IGNSSDOP.GDOP" />.
		public double GDOP
		{
			get
			{
				return gDOP;
			}

			set
			{
				if (Equals(value, gDOP))
				{
					return;
				}

				gDOP = value;

				RaisePropertyChangedEvent(nameof(GDOP));
			}
		}

		/// <summary>
		/// Gets or sets <see cref="IGNSSDOP.VDOP" />.
		/// </summary>
		/// <seealso cref="IGNSSDOP.VDOP" />.
		public double VDOP
		{
			get
			{
				return vDOP;
			}

			set
			{
				if (Equals(value, vDOP))
				{
					return;
				}

				vDOP = value;

				RaisePropertyChangedEvent(nameof(VDOP));
			}
		}

		/// <summary>
		/// Gets or sets <see cref="IGNSSDOP.TDOP" />.
		/// </summary>
		/// <seealso cref="IGNSSDOP.TDOP" />.
		public double TDOP
		{
			get
			{
				return tDOP;
			}

			set
			{
				if (Equals(value, tDOP))
				{
					return;
				}

				tDOP = value;

				RaisePropertyChangedEvent(nameof(TDOP));
			}
		}

		#endregion Properties

		#region Methods

		/// <summary>
		/// Determines whether this instance equals to the given <see cref="IGNSSDOP" />.
		/// </summary>
		/// <param name="other">The object to compare.</param>
		/// <returns><c>true</c>, if equals.</returns>
		public bool Equals(IGNSSDOP other)
		{
			return GNSSDOPMetadata.AreEqual(this, other);
		}

		#endregion Methods
	}
}
