using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Data.Gml.V321
{
	[Serializable]
	[XmlType(Namespace = "http://www.isotc211.org/2005/gmd")]
	[GeneratedCode("System.Xml", "4.7.2117.0")]
	[DebuggerStepThrough]
	[DesignerCategory("code")]
	[XmlRoot(Namespace = "http://www.isotc211.org/2005/gmd", IsNullable = false)]
	public class LI_Source_Type : AbstractObject_Type
	{
		private CharacterString_PropertyType descriptionField;

		private MD_RepresentativeFraction_PropertyType scaleDenominatorField;

		private MD_ReferenceSystem_PropertyType sourceReferenceSystemField;

		private CI_Citation_PropertyType sourceCitationField;

		private EX_Extent_PropertyType[] sourceExtentField;

		private LI_ProcessStep_PropertyType[] sourceStepField;

		[XmlElement(Order = 0)]
		public CharacterString_PropertyType description
		{
			get
			{
				return descriptionField;
			}
			set
			{
				descriptionField = value;
			}
		}

		[XmlElement(Order = 1)]
		public MD_RepresentativeFraction_PropertyType scaleDenominator
		{
			get
			{
				return scaleDenominatorField;
			}
			set
			{
				scaleDenominatorField = value;
			}
		}

		[XmlElement(Order = 2)]
		public MD_ReferenceSystem_PropertyType sourceReferenceSystem
		{
			get
			{
				return sourceReferenceSystemField;
			}
			set
			{
				sourceReferenceSystemField = value;
			}
		}

		[XmlElement(Order = 3)]
		public CI_Citation_PropertyType sourceCitation
		{
			get
			{
				return sourceCitationField;
			}
			set
			{
				sourceCitationField = value;
			}
		}

		[XmlElement("sourceExtent", Order = 4)]
		public EX_Extent_PropertyType[] sourceExtent
		{
			get
			{
				return sourceExtentField;
			}
			set
			{
				sourceExtentField = value;
			}
		}

		[XmlElement("sourceStep", Order = 5)]
		public LI_ProcessStep_PropertyType[] sourceStep
		{
			get
			{
				return sourceStepField;
			}
			set
			{
				sourceStepField = value;
			}
		}

		public bool descriptionSpecified
		{
			get
			{
				return !object.Equals(descriptionField, null);
			}
		}

		public bool scaleDenominatorSpecified
		{
			get
			{
				return !object.Equals(scaleDenominatorField, null);
			}
		}

		public bool sourceReferenceSystemSpecified
		{
			get
			{
				return !object.Equals(sourceReferenceSystemField, null);
			}
		}

		public bool sourceCitationSpecified
		{
			get
			{
				return !object.Equals(sourceCitationField, null);
			}
		}

		public bool sourceExtentSpecified
		{
			get
			{
				return !object.Equals(sourceExtentField, null);
			}
		}

		public bool sourceStepSpecified
		{
			get
			{
				return !object.Equals(sourceStepField, null);
			}
		}

		public LI_Source_Type()
		{
			descriptionField = new CharacterString_PropertyType();
			sourceReferenceSystemField = new MD_ReferenceSystem_PropertyType();
			scaleDenominatorField = new MD_RepresentativeFraction_PropertyType();
			sourceCitationField = new CI_Citation_PropertyType();
		}
	}
}
