using System;
using System.CodeDom.Compiler;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Windows;

namespace Alrinor.Sprout.Dom.Windows.Gnss
{
	[GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
	[MetadataType(typeof(GNSSProcessingErrorMetadata))]
	public class GNSSProcessingErrorViewModel : SproutDomainViewModel, IGNSSProcessingError, IMetadataProvider, IEquatable<IGNSSProcessingError>
	{
		private string description;

		private bool isDescriptionInitialized;

		private GPSTime epoch;

		private TimeSpan validity;

		private int error;

		private int reason;

		private GNSSSatelliteId? satelliteId;

		private IGNSSInstrumentSetup setup;

		public int Error
		{
			get
			{
				return error;
			}
			set
			{
				if (!object.Equals(value, error))
				{
					error = value;
					RaisePropertyChangedEvent("Error");
				}
			}
		}

		public GPSTime Epoch
		{
			get
			{
				return epoch;
			}
			set
			{
				if (!object.Equals(value, epoch))
				{
					epoch = value;
					RaisePropertyChangedEvent("Epoch");
				}
			}
		}

		public string Description
		{
			get
			{
				if (isDescriptionInitialized)
				{
					return description;
				}
				isDescriptionInitialized = true;
				return description = GNSSProcessingErrorExtensions.Description(this);
			}
		}

		public int Reason
		{
			get
			{
				return reason;
			}
			set
			{
				if (!object.Equals(value, reason))
				{
					reason = value;
					RaisePropertyChangedEvent("Reason");
				}
			}
		}

		public TimeSpan Validity
		{
			get
			{
				return validity;
			}
			set
			{
				if (!object.Equals(value, validity))
				{
					validity = value;
					RaisePropertyChangedEvent("Validity");
				}
			}
		}

		public GNSSSatelliteId? SatelliteId
		{
			get
			{
				return satelliteId;
			}
			set
			{
				if (!object.Equals(value, satelliteId))
				{
					satelliteId = value;
					RaisePropertyChangedEvent("SatelliteId");
				}
			}
		}

		public IGNSSInstrumentSetup Setup
		{
			get
			{
				return setup;
			}
			set
			{
				if (setup != value)
				{
					setup = value;
					RaisePropertyChangedEvent("Setup");
				}
			}
		}

		public GNSSProcessingErrorViewModel(GNSSProcessingError boxedObject)
			: this()
		{
			if (boxedObject == null)
			{
				throw new ArgumentNullException("boxedObject");
			}
			BoxedObject = boxedObject;
		}

		protected GNSSProcessingErrorViewModel()
		{
		}

		public bool Equals(IGNSSProcessingError other)
		{
			return GNSSProcessingErrorMetadata.AreEqual(this, other);
		}
	}
}
