using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Data.EllipseNeo
{
	[Serializable]
	[XmlRoot(ElementName = "Company", Namespace = "http://www.alrinor-geosystems.com/AlrinorXml/1.0", IsNullable = false)]
	[GeneratedCode("System.Xml", "4.6.1067.0")]
	[DesignerCategory("code")]
	[XmlType(AnonymousType = true, Namespace = "http://www.alrinor-geosystems.com/AlrinorXml/1.0")]
	public class EllipseNeoXml
	{
		private string nameField;

		private FileCreated fileCreatedField;

		private Application applicationField;

		/// <remarks />
		[XmlElement(Order = 0)]
		public string Name
		{
			get
			{
				return nameField;
			}
			set
			{
				nameField = value;
			}
		}

		/// <remarks />
		[XmlElement(Order = 1)]
		public FileCreated FileCreated
		{
			get
			{
				return fileCreatedField;
			}
			set
			{
				fileCreatedField = value;
			}
		}

		/// <remarks />
		[XmlElement(Order = 2)]
		public Application Application
		{
			get
			{
				return applicationField;
			}
			set
			{
				applicationField = value;
			}
		}
	}

	[Serializable]
	[XmlType(AnonymousType = true, Namespace = "http://www.alrinor-geosystems.com/AlrinorXml/1.0")]
	[DesignerCategory("code")]
	[GeneratedCode("System.Xml", "4.6.1067.0")]
	public class FileCreated
	{
		private string dtField;

		private DateTime valueField;

		/// <remarks />
		[XmlAttribute(Form = XmlSchemaForm.Qualified, Namespace = "urn:schemas-microsoft-com:datatypes")]
		public string dt
		{
			get
			{
				return dtField;
			}
			set
			{
				dtField = value;
			}
		}

		/// <remarks />
		[XmlText]
		public DateTime Value
		{
			get
			{
				return valueField;
			}
			set
			{
				valueField = value;
			}
		}

		public FileCreated()
		{
			dtField = "";
		}
	}

	[Serializable]
	[XmlType(Namespace = "http://www.alrinor-geosystems.com/AlrinorXml/1.0")]
	[XmlRoot(Namespace = "http://www.alrinor-geosystems.com/AlrinorXml/1.0", IsNullable = true)]
	[DesignerCategory("code")]
	[GeneratedCode("System.Xml", "4.6.1067.0")]
	public class SatelliteAmbiguityStatistics
	{
		private int itemField;

		private ItemChoiceType1 itemElementNameField;

		private Epoch[] itemsField;

		/// <remarks />
		[XmlChoiceIdentifier("ItemElementName")]
		[CLSCompliant(false)]
		[XmlElement("J", typeof(int), Order = 0)]
		[XmlElement("R", typeof(int), Order = 0)]
		[XmlElement("G", typeof(int), Order = 0)]
		[XmlElement("C", typeof(int), Order = 0)]
		[XmlElement("E", typeof(int), Order = 0)]
		public int Item
		{
			get
			{
				return itemField;
			}
			set
			{
				itemField = value;
			}
		}

		/// <remarks />
		[XmlElement(Order = 1)]
		[XmlIgnore]
		public ItemChoiceType1 ItemElementName
		{
			get
			{
				return itemElementNameField;
			}
			set
			{
				itemElementNameField = value;
			}
		}

		/// <remarks />
		[XmlElement("No", typeof(DeclinedEpoch), Order = 2)]
		[XmlElement("Yes", typeof(AcceptedEpoch), Order = 2)]
		public Epoch[] Items
		{
			get
			{
				return itemsField;
			}
			set
			{
				itemsField = value;
			}
		}
	}

	[Serializable]
	[DesignerCategory("code")]
	[XmlType(AnonymousType = true, Namespace = "http://www.alrinor-geosystems.com/AlrinorXml/1.0")]
	[GeneratedCode("System.Xml", "4.6.1067.0")]
	public class DeclinedEpoch : Epoch
	{
		private DeclinedEpoch()
		{
		}

		public DeclinedEpoch(Epoch epoch)
		{
			Start = epoch.Start;
			End = epoch.End;
			Span = epoch.Span;
		}
	}

	[Serializable]
	[XmlType(Namespace = "http://www.alrinor-geosystems.com/AlrinorXml/1.0")]
	[GeneratedCode("System.Xml", "4.6.1067.0")]
	[XmlRoot(Namespace = "http://www.alrinor-geosystems.com/AlrinorXml/1.0", IsNullable = true)]
	[DesignerCategory("code")]
	public class Epoch
	{
		private EpochStart startField;

		private EpochEnd endField;

		private EpochSpan spanField;

		/// <remarks />
		[XmlElement(Order = 0)]
		public EpochStart Start
		{
			get
			{
				return startField;
			}
			set
			{
				startField = value;
			}
		}

		/// <remarks />
		[XmlElement(Order = 1)]
		public EpochEnd End
		{
			get
			{
				return endField;
			}
			set
			{
				endField = value;
			}
		}

		/// <remarks />
		[XmlElement(Order = 2)]
		public EpochSpan Span
		{
			get
			{
				return spanField;
			}
			set
			{
				spanField = value;
			}
		}
	}

	[Serializable]
	[GeneratedCode("System.Xml", "4.6.1067.0")]
	[DesignerCategory("code")]
	[XmlType(AnonymousType = true, Namespace = "http://www.alrinor-geosystems.com/AlrinorXml/1.0")]
	public class EpochStart
	{
		private string dtField;

		private DateTime valueField;

		/// <remarks />
		[XmlAttribute(Form = XmlSchemaForm.Qualified, Namespace = "urn:schemas-microsoft-com:datatypes")]
		public string dt
		{
			get
			{
				return dtField;
			}
			set
			{
				dtField = value;
			}
		}

		/// <remarks />
		[XmlText]
		public DateTime Value
		{
			get
			{
				return valueField;
			}
			set
			{
				valueField = value;
			}
		}

		public EpochStart()
		{
			dtField = "";
		}
	}

	[Serializable]
	[GeneratedCode("System.Xml", "4.6.1067.0")]
	[XmlType(AnonymousType = true, Namespace = "http://www.alrinor-geosystems.com/AlrinorXml/1.0")]
	[DesignerCategory("code")]
	public class EpochEnd
	{
		private string dtField;

		private DateTime valueField;

		/// <remarks />
		[XmlAttribute(Form = XmlSchemaForm.Qualified, Namespace = "urn:schemas-microsoft-com:datatypes")]
		public string dt
		{
			get
			{
				return dtField;
			}
			set
			{
				dtField = value;
			}
		}

		/// <remarks />
		[XmlText]
		public DateTime Value
		{
			get
			{
				return valueField;
			}
			set
			{
				valueField = value;
			}
		}

		public EpochEnd()
		{
			dtField = "";
		}
	}

	[Serializable]
	[XmlType(AnonymousType = true, Namespace = "http://www.alrinor-geosystems.com/AlrinorXml/1.0")]
	[GeneratedCode("System.Xml", "4.6.1067.0")]
	[DesignerCategory("code")]
	public class EpochSpan
	{
		private string vsrcField;

		private string valueField;

		/// <remarks />
		[XmlAttribute]
		public string vsrc
		{
			get
			{
				return vsrcField;
			}
			set
			{
				vsrcField = value;
			}
		}

		/// <remarks />
		[XmlText(DataType = "duration")]
		public string Value
		{
			get
			{
				return valueField;
			}
			set
			{
				valueField = value;
			}
		}

		public EpochSpan()
		{
			vsrcField = "";
		}
	}

	[Serializable]
	[GeneratedCode("System.Xml", "4.6.1067.0")]
	[XmlType(AnonymousType = true, Namespace = "http://www.alrinor-geosystems.com/AlrinorXml/1.0")]
	[DesignerCategory("code")]
	public class AcceptedEpoch : Epoch
	{
		private AcceptedEpoch()
		{
		}

		/// <remarks />
		public AcceptedEpoch(Epoch epoch)
		{
			Start = epoch.Start;
			End = epoch.End;
			Span = epoch.Span;
		}
	}

	[Serializable]
	[GeneratedCode("System.Xml", "4.6.1067.0")]
	[XmlType(Namespace = "http://www.alrinor-geosystems.com/AlrinorXml/1.0")]
	[DesignerCategory("code")]
	[XmlRoot(Namespace = "http://www.alrinor-geosystems.com/AlrinorXml/1.0", IsNullable = true)]
	public class SatelliteTrackStatistics
	{
		private int itemField;

		private ItemChoiceType itemElementNameField;

		private Epoch[] itemsField;

		/// <remarks />
		[XmlElement("C", typeof(int), Order = 0)]
		[XmlElement("G", typeof(int), Order = 0)]
		[XmlElement("R", typeof(int), Order = 0)]
		[XmlElement("E", typeof(int), Order = 0)]
		[XmlChoiceIdentifier("ItemElementName")]
		[XmlElement("J", typeof(int), Order = 0)]
		[CLSCompliant(false)]
		public int Item
		{
			get
			{
				return itemField;
			}
			set
			{
				itemField = value;
			}
		}

		/// <remarks />
		[XmlIgnore]
		[XmlElement(Order = 1)]
		public ItemChoiceType ItemElementName
		{
			get
			{
				return itemElementNameField;
			}
			set
			{
				itemElementNameField = value;
			}
		}

		/// <remarks />
		[XmlElement("Rejected", typeof(SatelliteTrackStatisticsRejected), Order = 2)]
		[XmlElement("Tracked", typeof(SatelliteTrackStatisticsTracked), Order = 2)]
		[XmlElement("Used", typeof(SatelliteTrackStatisticsUsed), Order = 2)]
		[XmlElement("NotTracked", typeof(SatelliteTrackStatisticsNotTracked), Order = 2)]
		public Epoch[] Items
		{
			get
			{
				return itemsField;
			}
			set
			{
				itemsField = value;
			}
		}
	}

	[Serializable]
	[DesignerCategory("code")]
	[XmlType(AnonymousType = true, Namespace = "http://www.alrinor-geosystems.com/AlrinorXml/1.0")]
	[GeneratedCode("System.Xml", "4.6.1067.0")]
	public class SatelliteTrackStatisticsNotTracked : Epoch
	{
		private SatelliteTrackStatisticsNotTracked()
		{
		}

		public SatelliteTrackStatisticsNotTracked(Epoch epoch)
		{
			Start = epoch.Start;
			End = epoch.End;
			Span = epoch.Span;
		}
	}

	[Serializable]
	[GeneratedCode("System.Xml", "4.6.1067.0")]
	[XmlType(AnonymousType = true, Namespace = "http://www.alrinor-geosystems.com/AlrinorXml/1.0")]
	[DesignerCategory("code")]
	public class SatelliteTrackStatisticsRejected : Epoch
	{
		private SatelliteTrackStatisticsRejected()
		{
		}

		public SatelliteTrackStatisticsRejected(Epoch epoch)
		{
			Start = epoch.Start;
			End = epoch.End;
			Span = epoch.Span;
		}
	}
}
