using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Data.InframodelXml.V401
{
    [Serializable]
    [GeneratedCode("System.Xml", "4.7.2117.0")]
    [DesignerCategory("code")]
    [DebuggerStepThrough]
    [XmlType(AnonymousType = true, Namespace = "http://www.inframodel.fi/inframodel-4.0.1")]
    [XmlRoot(Namespace = "http://www.inframodel.fi/inframodel-4.0.1", IsNullable = false)]
    public class RedVerticalObservation
    {
        private object[] itemsField;

        private string descField;

        private string nameField;

        private string stateField;

        private string oIDField;

        private purposeType purposeField;

        private bool purposeFieldSpecified;

        private string setupIDField;

        private DateTime dateField;

        private bool dateFieldSpecified;

        private string equipmentUsedField;

        private double heightField;

        private bool heightFieldSpecified;

        private string verticalAdjustmentField;

        private string verticalFixField;

        private double geosphoidField;

        private bool geosphoidFieldSpecified;

        private string gsDatumField;

        private string gsModelField;

        private string gsMethodField;

        private string originMarkField;

        private string verticalDatumField;

        private double localUncertainityField;

        private bool localUncertainityFieldSpecified;

        private string classField;

        private string orderField;

        private double positionalUncertainityField;

        private bool positionalUncertainityFieldSpecified;

        [XmlElement("Feature", typeof(Feature), Order = 0)]
        [XmlElement("FieldNote", typeof(FieldNote), Order = 0)]
        public object[] Items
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

        [XmlAttribute]
        public string desc
        {
            get
            {
                return descField;
            }
            set
            {
                descField = value;
            }
        }

        [XmlAttribute]
        public string name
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

        [XmlAttribute]
        public string state
        {
            get
            {
                return stateField;
            }
            set
            {
                stateField = value;
            }
        }

        [XmlAttribute]
        public string oID
        {
            get
            {
                return oIDField;
            }
            set
            {
                oIDField = value;
            }
        }

        [XmlAttribute]
        public purposeType purpose
        {
            get
            {
                return purposeField;
            }
            set
            {
                purposeField = value;
            }
        }

        [XmlIgnore]
        public bool purposeSpecified
        {
            get
            {
                return purposeFieldSpecified;
            }
            set
            {
                purposeFieldSpecified = value;
            }
        }

        [XmlAttribute(DataType = "IDREF")]
        public string setupID
        {
            get
            {
                return setupIDField;
            }
            set
            {
                setupIDField = value;
            }
        }

        [XmlAttribute(DataType = "date")]
        public DateTime date
        {
            get
            {
                return dateField;
            }
            set
            {
                dateField = value;
            }
        }

        [XmlIgnore]
        public bool dateSpecified
        {
            get
            {
                return dateFieldSpecified;
            }
            set
            {
                dateFieldSpecified = value;
            }
        }

        [XmlAttribute]
        public string equipmentUsed
        {
            get
            {
                return equipmentUsedField;
            }
            set
            {
                equipmentUsedField = value;
            }
        }

        [XmlAttribute]
        public double height
        {
            get
            {
                return heightField;
            }
            set
            {
                heightField = value;
            }
        }

        [XmlIgnore]
        public bool heightSpecified
        {
            get
            {
                return heightFieldSpecified;
            }
            set
            {
                heightFieldSpecified = value;
            }
        }

        [XmlAttribute]
        public string verticalAdjustment
        {
            get
            {
                return verticalAdjustmentField;
            }
            set
            {
                verticalAdjustmentField = value;
            }
        }

        [XmlAttribute]
        public string verticalFix
        {
            get
            {
                return verticalFixField;
            }
            set
            {
                verticalFixField = value;
            }
        }

        [XmlAttribute]
        public double geosphoid
        {
            get
            {
                return geosphoidField;
            }
            set
            {
                geosphoidField = value;
            }
        }

        [XmlIgnore]
        public bool geosphoidSpecified
        {
            get
            {
                return geosphoidFieldSpecified;
            }
            set
            {
                geosphoidFieldSpecified = value;
            }
        }

        [XmlAttribute]
        public string gsDatum
        {
            get
            {
                return gsDatumField;
            }
            set
            {
                gsDatumField = value;
            }
        }

        [XmlAttribute]
        public string gsModel
        {
            get
            {
                return gsModelField;
            }
            set
            {
                gsModelField = value;
            }
        }

        [XmlAttribute]
        public string gsMethod
        {
            get
            {
                return gsMethodField;
            }
            set
            {
                gsMethodField = value;
            }
        }

        [XmlAttribute]
        public string originMark
        {
            get
            {
                return originMarkField;
            }
            set
            {
                originMarkField = value;
            }
        }

        [XmlAttribute]
        public string verticalDatum
        {
            get
            {
                return verticalDatumField;
            }
            set
            {
                verticalDatumField = value;
            }
        }

        [XmlAttribute]
        public double localUncertainity
        {
            get
            {
                return localUncertainityField;
            }
            set
            {
                localUncertainityField = value;
            }
        }

        [XmlIgnore]
        public bool localUncertainitySpecified
        {
            get
            {
                return localUncertainityFieldSpecified;
            }
            set
            {
                localUncertainityFieldSpecified = value;
            }
        }

        [XmlAttribute]
        public string @class
        {
            get
            {
                return classField;
            }
            set
            {
                classField = value;
            }
        }

        [XmlAttribute]
        public string order
        {
            get
            {
                return orderField;
            }
            set
            {
                orderField = value;
            }
        }

        [XmlAttribute]
        public double positionalUncertainity
        {
            get
            {
                return positionalUncertainityField;
            }
            set
            {
                positionalUncertainityField = value;
            }
        }

        [XmlIgnore]
        public bool positionalUncertainitySpecified
        {
            get
            {
                return positionalUncertainityFieldSpecified;
            }
            set
            {
                positionalUncertainityFieldSpecified = value;
            }
        }

        public bool ItemsSpecified => !object.Equals(itemsField, null);

        public bool descSpecified => !object.Equals(descField, null);

        public bool nameSpecified => !object.Equals(nameField, null);

        public bool stateSpecified => !object.Equals(stateField, null);

        public bool oIDSpecified => !object.Equals(oIDField, null);

        public bool setupIDSpecified => !object.Equals(setupIDField, null);

        public bool equipmentUsedSpecified => !object.Equals(equipmentUsedField, null);

        public bool verticalAdjustmentSpecified => !object.Equals(verticalAdjustmentField, null);

        public bool verticalFixSpecified => !object.Equals(verticalFixField, null);

        public bool gsDatumSpecified => !object.Equals(gsDatumField, null);

        public bool gsModelSpecified => !object.Equals(gsModelField, null);

        public bool gsMethodSpecified => !object.Equals(gsMethodField, null);

        public bool originMarkSpecified => !object.Equals(originMarkField, null);

        public bool verticalDatumSpecified => !object.Equals(verticalDatumField, null);

        public bool classSpecified => !object.Equals(classField, null);

        public bool orderSpecified => !object.Equals(orderField, null);
    }
}
