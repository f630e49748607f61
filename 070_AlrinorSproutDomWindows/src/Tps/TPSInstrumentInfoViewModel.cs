using System;

using System.CodeDom.Compiler;

namespace Alrinor.Sprout.Dom.Windows.Tps
{
	#region Using Directives

	using System.Globalization;
	using Alrinor.Sprout.Dom.Tps;
	using Alrinor.Sprout.Model;
	using Alrinor.Sprout.Geometry;
	using Alrinor.Sprout.Utility;

	#endregion

	[GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
	[MetadataType(typeof(TPSInstrumentInfoMetadata))]
	public class TPSInstrumentInfoViewModel : EntityViewModel, ITPSInstrumentInfo, IMetadataProvider, IEquatable<ITPSInstrumentInfo>
	{
		private DateTime created;
		private string manufacturer;
		private string name;
		private string type;
		private string family;
		private string serialNumber;
		private VersionInfo firmwareVersion;
		private string eDMSerialNumber;
		private VersionInfo eDMFirmwareVersion;
		private VersionInfo aTRFirmwareVersion;
		private VersionInfo powerSearchFirmwareVersion;
		private double horizontalAngleAccuracy;
		private double verticalAngleAccuracy;

		public string DisplayName => string.Format(CultureInfo.InvariantCulture, "{0}-{1}", name, serialNumber);

		#region Constructors

		public TPSInstrumentInfoViewModel(TPSInstrumentInfo boxedObject) : this()
		{
			if (boxedObject == null)
			{
				throw new ArgumentNullException("boxedObject");
			}

			this.BoxedObject = boxedObject;
		}

		protected TPSInstrumentInfoViewModel()
		{
			this.horizontalAngleAccuracy = double.NaN;
			this.verticalAngleAccuracy = double.NaN;
		}
		#endregion

		#region Properties
		public DateTime Created
		{
			get
			{
				return this.created;
			}

			set
			{
				if (object.Equals(value, this.created))
				{
					return;
				}

				this.created = value;
				this.RaisePropertyChangedEvent("Created");
			}
		}

		public string Manufacturer
		{
			get
			{
				return this.manufacturer;
			}

			set
			{
				if (object.Equals(value, this.manufacturer))
				{
					return;
				}

				this.manufacturer = value;
				this.RaisePropertyChangedEvent("Manufacturer");
			}
		}

		public string Name
		{
			get
			{
				return this.name;
			}

			set
			{
				if (object.Equals(value, this.name))
				{
					return;
				}

				this.name = value;
				this.RaisePropertyChangedEvent("Name");
			}
		}

		public string Type
		{
			get
			{
				return this.type;
			}

			set
			{
				if (object.Equals(value, this.type))
				{
					return;
				}

				this.type = value;
				this.RaisePropertyChangedEvent("Type");
			}
		}

		public string Family
		{
			get
			{
				return this.family;
			}

			set
			{
				if (object.Equals(value, this.family))
				{
					return;
				}

				this.family = value;
				this.RaisePropertyChangedEvent("Family");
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
				if (object.Equals(value, this.serialNumber))
				{
					return;
				}

				this.serialNumber = value;
				this.RaisePropertyChangedEvent("SerialNumber");
			}
		}

		public VersionInfo FirmwareVersion
		{
			get
			{
				return this.firmwareVersion;
			}

			set
			{
				if (object.Equals(value, this.firmwareVersion))
				{
					return;
				}
				
				this.firmwareVersion = value;
				this.RaisePropertyChangedEvent("FirmwareVersion");
			}
		}

		public string EDMSerialNumber
		{
			get
			{
				return this.eDMSerialNumber;
			}

			set
			{
				if (object.Equals(value, this.eDMSerialNumber))
				{
					return;
				}

				this.eDMSerialNumber = value;
				this.RaisePropertyChangedEvent("EDMSerialNumber");
			}
		}

		public VersionInfo EDMFirmwareVersion
		{
			get
			{
				return this.eDMFirmwareVersion;
			}

			set
			{
				if (object.Equals(value, this.eDMFirmwareVersion))
				{
					return;
				}

				this.eDMFirmwareVersion = value;
				this.RaisePropertyChangedEvent("EDMFirmwareVersion");
			}
		}

		public VersionInfo ATRFirmwareVersion
		{
			get
			{
				return this.aTRFirmwareVersion;
			}

			set
			{
				if (object.Equals(value, this.aTRFirmwareVersion))
				{
					return;
				}

				this.aTRFirmwareVersion = value;
				this.RaisePropertyChangedEvent("ATRFirmwareVersion");
			}
		}

		public VersionInfo PowerSearchFirmwareVersion
		{
			get
			{
				return this.powerSearchFirmwareVersion;
			}

			set
			{
				if (object.Equals(value, this.powerSearchFirmwareVersion))
				{
					return;
				}

				this.powerSearchFirmwareVersion = value;
				this.RaisePropertyChangedEvent("PowerSearchFirmwareVersion");
			}
		}

		public double HorizontalAngleAccuracy
		{
			get
			{
				return this.horizontalAngleAccuracy;
			}

			set
			{
				if (object.Equals(value, this.horizontalAngleAccuracy))
				{
					return;
				}

				this.horizontalAngleAccuracy = value;
				this.RaisePropertyChangedEvent("HorizontalAngleAccuracy");
			}
		}

		public double VerticalAngleAccuracy
		{
			get
			{
				return this.verticalAngleAccuracy;
			}

			set
			{
				if (object.Equals(value, this.verticalAngleAccuracy))
				{
					return;
				}

				this.verticalAngleAccuracy = value;
				this.RaisePropertyChangedEvent("VerticalAngleAccuracy");
			}
		}
		#endregion


		public bool Equals(ITPSInstrumentInfo other)
		{
			return TPSInstrumentInfoMetadata.AreEqual(this, other);
		}
	}
}
