namespace Alrinor.Sprout.Data.LandXml.HeXml.V15
{
	using System.Xml.Serialization;

	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.450")]
	[System.SerializableAttribute()]
	[System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://xml.hexagon.com/schema/HeXML-1.5")]
	[System.Xml.Serialization.XmlRootAttribute(Namespace = "http://xml.hexagon.com/schema/HeXML-1.5", IsNullable = false)]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	public class HexagonLandXMLApplicationResultsApplicationCOGOShiftRotateScale : COGOCommon
	{

		private COGOSourceTargetPointsCommon[] cOGOSourceTargetPointsField;

		private string cOGOShiftRotateScaleNumberCommonPtPairsField;

		private string cOGOShiftRotateScaleNumberPointsSkippedField;

		private string cOGOShiftRotateScaleNumberPointsCreatedField;

		private double? cOGOShiftRotateScaleRotationField;

		private double? cOGOShiftRotateScaleSetScaleField;

		private double? cOGOShiftRotateScaleEastShiftField;

		private double? cOGOShiftRotateScaleNorthShiftField;

		private double? cOGOShiftRotateScaleHeightShiftField;

		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute("COGOSourceTargetPoints")]
		public COGOSourceTargetPointsCommon[] COGOSourceTargetPoints
		{
			get
			{
				return this.cOGOSourceTargetPointsField;
			}
			set
			{
				this.cOGOSourceTargetPointsField = value;
			}
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute(DataType = "integer")]
		public string COGOShiftRotateScaleNumberCommonPtPairs
		{
			get
			{
				return this.cOGOShiftRotateScaleNumberCommonPtPairsField;
			}
			set
			{
				this.cOGOShiftRotateScaleNumberCommonPtPairsField = value;
			}
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute(DataType = "integer")]
		public string COGOShiftRotateScaleNumberPointsSkipped
		{
			get
			{
				return this.cOGOShiftRotateScaleNumberPointsSkippedField;
			}
			set
			{
				this.cOGOShiftRotateScaleNumberPointsSkippedField = value;
			}
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute(DataType = "integer")]
		public string COGOShiftRotateScaleNumberPointsCreated
		{
			get
			{
				return this.cOGOShiftRotateScaleNumberPointsCreatedField;
			}
			set
			{
				this.cOGOShiftRotateScaleNumberPointsCreatedField = value;
			}
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public double COGOShiftRotateScaleRotation
		{
			get
			{
				if (this.cOGOShiftRotateScaleRotationField.HasValue)
				{
					return this.cOGOShiftRotateScaleRotationField.Value;
				}
				else
				{
					return 0F;
				}
			}
			set
			{
				this.cOGOShiftRotateScaleRotationField = value;
			}
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool COGOShiftRotateScaleRotationSpecified
		{
			get
			{
				return this.cOGOShiftRotateScaleRotationField.HasValue;
			}
			set
			{
				if (value == false)
				{
					this.cOGOShiftRotateScaleRotationField = null;
				}
			}
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public double COGOShiftRotateScaleSetScale
		{
			get
			{
				if (this.cOGOShiftRotateScaleSetScaleField.HasValue)
				{
					return this.cOGOShiftRotateScaleSetScaleField.Value;
				}
				else
				{
					return 0F;
				}
			}
			set
			{
				this.cOGOShiftRotateScaleSetScaleField = value;
			}
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool COGOShiftRotateScaleSetScaleSpecified
		{
			get
			{
				return this.cOGOShiftRotateScaleSetScaleField.HasValue;
			}
			set
			{
				if (value == false)
				{
					this.cOGOShiftRotateScaleSetScaleField = null;
				}
			}
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public double COGOShiftRotateScaleEastShift
		{
			get
			{
				if (this.cOGOShiftRotateScaleEastShiftField.HasValue)
				{
					return this.cOGOShiftRotateScaleEastShiftField.Value;
				}
				else
				{
					return 0F;
				}
			}
			set
			{
				this.cOGOShiftRotateScaleEastShiftField = value;
			}
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool COGOShiftRotateScaleEastShiftSpecified
		{
			get
			{
				return this.cOGOShiftRotateScaleEastShiftField.HasValue;
			}
			set
			{
				if (value == false)
				{
					this.cOGOShiftRotateScaleEastShiftField = null;
				}
			}
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public double COGOShiftRotateScaleNorthShift
		{
			get
			{
				if (this.cOGOShiftRotateScaleNorthShiftField.HasValue)
				{
					return this.cOGOShiftRotateScaleNorthShiftField.Value;
				}
				else
				{
					return 0F;
				}
			}
			set
			{
				this.cOGOShiftRotateScaleNorthShiftField = value;
			}
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool COGOShiftRotateScaleNorthShiftSpecified
		{
			get
			{
				return this.cOGOShiftRotateScaleNorthShiftField.HasValue;
			}
			set
			{
				if (value == false)
				{
					this.cOGOShiftRotateScaleNorthShiftField = null;
				}
			}
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public double COGOShiftRotateScaleHeightShift
		{
			get
			{
				if (this.cOGOShiftRotateScaleHeightShiftField.HasValue)
				{
					return this.cOGOShiftRotateScaleHeightShiftField.Value;
				}
				else
				{
					return 0F;
				}
			}
			set
			{
				this.cOGOShiftRotateScaleHeightShiftField = value;
			}
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool COGOShiftRotateScaleHeightShiftSpecified
		{
			get
			{
				return this.cOGOShiftRotateScaleHeightShiftField.HasValue;
			}
			set
			{
				if (value == false)
				{
					this.cOGOShiftRotateScaleHeightShiftField = null;
				}
			}
		}
	}
}
