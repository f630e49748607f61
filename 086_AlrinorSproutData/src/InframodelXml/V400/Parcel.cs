using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Data.InframodelXml.V400
{
	[Serializable]
	[DesignerCategory("code")]
	[XmlType(AnonymousType=true, Namespace="http://www.inframodel.fi/inframodel-4.0.0")]
	[XmlRoot(Namespace="http://www.inframodel.fi/inframodel-4.0.0", IsNullable=false)]
	[GeneratedCode("System.Xml", "4.7.2117.0")]
	[DebuggerStepThrough]
	public class Parcel
	{
		private object[] itemsField;

		private Feature[] featureField;

		private string nameField;

		private string oIDField;

		private double areaField;

		private bool areaFieldSpecified;

		private string descField;

		private double dirClosureField;

		private bool dirClosureFieldSpecified;

		private double distClosureField;

		private bool distClosureFieldSpecified;

		private string ownerField;

		private string parcelTypeField;

		private double setbackFrontField;

		private bool setbackFrontFieldSpecified;

		private double setbackRearField;

		private bool setbackRearFieldSpecified;

		private double setbackSideField;

		private bool setbackSideFieldSpecified;

		private parcelStateType stateField;

		private bool stateFieldSpecified;

		private string taxIdField;

		private string classField;

		private string useOfParcelField;

		private string parcelFormatField;

		private string buildingNoField;

		private string buildingLevelNoField;

		private string volumeField;

		private string pclRefField;

		private string lotEntitlementsField;

		private string liabilityApportionmentField;

		[XmlElement("Parcels", typeof(Parcels), Order=0)]
		[XmlElement("LocationAddress", typeof(LocationAddress), Order=0)]
		[XmlElement("VolumeGeom", typeof(VolumeGeom), Order=0)]
		[XmlElement("Title", typeof(Title), Order=0)]
		[XmlElement("CoordGeom", typeof(CoordGeom), Order=0)]
		[XmlElement("Exclusions", typeof(Exclusions), Order=0)]
		[XmlElement("Center", typeof(PointType), Order=0)]
		public object[] Items
		{
			get
			{
				return this.itemsField;
			}
			set
			{
				this.itemsField = value;
			}
		}

		[XmlElement("Feature", Order=1)]
		public Feature[] Feature
		{
			get
			{
				return this.featureField;
			}
			set
			{
				this.featureField = value;
			}
		}

		[XmlAttribute]
		public string name
		{
			get
			{
				return this.nameField;
			}
			set
			{
				this.nameField = value;
			}
		}

		[XmlAttribute]
		public string oID
		{
			get
			{
				return this.oIDField;
			}
			set
			{
				this.oIDField = value;
			}
		}

		[XmlAttribute]
		public double area
		{
			get
			{
				return this.areaField;
			}
			set
			{
				this.areaField = value;
			}
		}

		[XmlIgnore]
		public bool areaSpecified
		{
			get
			{
				return this.areaFieldSpecified;
			}
			set
			{
				this.areaFieldSpecified = value;
			}
		}

		[XmlAttribute]
		public string desc
		{
			get
			{
				return this.descField;
			}
			set
			{
				this.descField = value;
			}
		}

		[XmlAttribute]
		public double dirClosure
		{
			get
			{
				return this.dirClosureField;
			}
			set
			{
				this.dirClosureField = value;
			}
		}

		[XmlIgnore]
		public bool dirClosureSpecified
		{
			get
			{
				return this.dirClosureFieldSpecified;
			}
			set
			{
				this.dirClosureFieldSpecified = value;
			}
		}

		[XmlAttribute]
		public double distClosure
		{
			get
			{
				return this.distClosureField;
			}
			set
			{
				this.distClosureField = value;
			}
		}

		[XmlIgnore]
		public bool distClosureSpecified
		{
			get
			{
				return this.distClosureFieldSpecified;
			}
			set
			{
				this.distClosureFieldSpecified = value;
			}
		}

		[XmlAttribute]
		public string owner
		{
			get
			{
				return this.ownerField;
			}
			set
			{
				this.ownerField = value;
			}
		}

		[XmlAttribute]
		public string parcelType
		{
			get
			{
				return this.parcelTypeField;
			}
			set
			{
				this.parcelTypeField = value;
			}
		}

		[XmlAttribute]
		public double setbackFront
		{
			get
			{
				return this.setbackFrontField;
			}
			set
			{
				this.setbackFrontField = value;
			}
		}

		[XmlIgnore]
		public bool setbackFrontSpecified
		{
			get
			{
				return this.setbackFrontFieldSpecified;
			}
			set
			{
				this.setbackFrontFieldSpecified = value;
			}
		}

		[XmlAttribute]
		public double setbackRear
		{
			get
			{
				return this.setbackRearField;
			}
			set
			{
				this.setbackRearField = value;
			}
		}

		[XmlIgnore]
		public bool setbackRearSpecified
		{
			get
			{
				return this.setbackRearFieldSpecified;
			}
			set
			{
				this.setbackRearFieldSpecified = value;
			}
		}

		[XmlAttribute]
		public double setbackSide
		{
			get
			{
				return this.setbackSideField;
			}
			set
			{
				this.setbackSideField = value;
			}
		}

		[XmlIgnore]
		public bool setbackSideSpecified
		{
			get
			{
				return this.setbackSideFieldSpecified;
			}
			set
			{
				this.setbackSideFieldSpecified = value;
			}
		}

		[XmlAttribute]
		public parcelStateType state
		{
			get
			{
				return this.stateField;
			}
			set
			{
				this.stateField = value;
			}
		}

		[XmlIgnore]
		public bool stateSpecified
		{
			get
			{
				return this.stateFieldSpecified;
			}
			set
			{
				this.stateFieldSpecified = value;
			}
		}

		[XmlAttribute]
		public string taxId
		{
			get
			{
				return this.taxIdField;
			}
			set
			{
				this.taxIdField = value;
			}
		}

		[XmlAttribute]
		public string @class
		{
			get
			{
				return this.classField;
			}
			set
			{
				this.classField = value;
			}
		}

		[XmlAttribute]
		public string useOfParcel
		{
			get
			{
				return this.useOfParcelField;
			}
			set
			{
				this.useOfParcelField = value;
			}
		}

		[XmlAttribute]
		public string parcelFormat
		{
			get
			{
				return this.parcelFormatField;
			}
			set
			{
				this.parcelFormatField = value;
			}
		}

		[XmlAttribute]
		public string buildingNo
		{
			get
			{
				return this.buildingNoField;
			}
			set
			{
				this.buildingNoField = value;
			}
		}

		[XmlAttribute]
		public string buildingLevelNo
		{
			get
			{
				return this.buildingLevelNoField;
			}
			set
			{
				this.buildingLevelNoField = value;
			}
		}

		[XmlAttribute]
		public string volume
		{
			get
			{
				return this.volumeField;
			}
			set
			{
				this.volumeField = value;
			}
		}

		[XmlAttribute]
		public string pclRef
		{
			get
			{
				return this.pclRefField;
			}
			set
			{
				this.pclRefField = value;
			}
		}

		[XmlAttribute]
		public string lotEntitlements
		{
			get
			{
				return this.lotEntitlementsField;
			}
			set
			{
				this.lotEntitlementsField = value;
			}
		}

		[XmlAttribute]
		public string liabilityApportionment
		{
			get
			{
				return this.liabilityApportionmentField;
			}
			set
			{
				this.liabilityApportionmentField = value;
			}
		}

		public bool ItemsSpecified
		{
			get
			{
				return !object.Equals((object)this.itemsField, (object)null);
			}
		}

		public bool FeatureSpecified
		{
			get
			{
				return !object.Equals((object)this.featureField, (object)null);
			}
		}

		public bool nameSpecified
		{
			get
			{
				return !object.Equals((object)this.nameField, (object)null);
			}
		}

		public bool oIDSpecified
		{
			get
			{
				return !object.Equals((object)this.oIDField, (object)null);
			}
		}

		public bool descSpecified
		{
			get
			{
				return !object.Equals((object)this.descField, (object)null);
			}
		}

		public bool ownerSpecified
		{
			get
			{
				return !object.Equals((object)this.ownerField, (object)null);
			}
		}

		public bool parcelTypeSpecified
		{
			get
			{
				return !object.Equals((object)this.parcelTypeField, (object)null);
			}
		}

		public bool taxIdSpecified
		{
			get
			{
				return !object.Equals((object)this.taxIdField, (object)null);
			}
		}

		public bool classSpecified
		{
			get
			{
				return !object.Equals((object)this.classField, (object)null);
			}
		}

		public bool useOfParcelSpecified
		{
			get
			{
				return !object.Equals((object)this.useOfParcelField, (object)null);
			}
		}

		public bool parcelFormatSpecified
		{
			get
			{
				return !object.Equals((object)this.parcelFormatField, (object)null);
			}
		}

		public bool buildingNoSpecified
		{
			get
			{
				return !object.Equals((object)this.buildingNoField, (object)null);
			}
		}

		public bool buildingLevelNoSpecified
		{
			get
			{
				return !object.Equals((object)this.buildingLevelNoField, (object)null);
			}
		}

		public bool volumeSpecified
		{
			get
			{
				return !object.Equals((object)this.volumeField, (object)null);
			}
		}

		public bool pclRefSpecified
		{
			get
			{
				return !object.Equals((object)this.pclRefField, (object)null);
			}
		}

		public bool lotEntitlementsSpecified
		{
			get
			{
				return !object.Equals((object)this.lotEntitlementsField, (object)null);
			}
		}

		public bool liabilityApportionmentSpecified
		{
			get
			{
				return !object.Equals((object)this.liabilityApportionmentField, (object)null);
			}
		}
	}
}
