using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Geomatics.Geospatial.Wfs.V110
{
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [GeneratedCode("System.Xml", "4.7.2117.0")]
    [Serializable]
    [XmlInclude(typeof(BooleanPropertyType))]
    [XmlInclude(typeof(CategoryPropertyType))]
    [XmlInclude(typeof(CountPropertyType))]
    [XmlInclude(typeof(ScalarValuePropertyType))]
    [XmlInclude(typeof(QuantityPropertyType))]
    [XmlType(Namespace = "http://www.opengis.net/gml")]
    public class ValuePropertyType
    {
        private bool booleanField;

        private CodeType1 categoryField;

        private MeasureType quantityField;

        private string countField;

        private string booleanListField;

        private CodeOrNullListType categoryListField;

        private MeasureOrNullListType quantityListField;

        private string countListField;

        private CategoryExtentType categoryExtentField;

        private QuantityExtentType quantityExtentField;

        private string countExtentField;

        private CompositeValueType compositeValueField;

        private object _ObjectField;

        private string nullField;

        private string remoteSchemaField;

        public ValuePropertyType()
        {
            categoryField = new CodeType1();
            quantityField = new MeasureType();
            categoryListField = new CodeOrNullListType();
            quantityListField = new MeasureOrNullListType();
            categoryExtentField = new CategoryExtentType();
            quantityExtentField = new QuantityExtentType();
            compositeValueField = new CompositeValueType();
        }

        [XmlElement(Order = 0)]
        public bool Boolean
        {
            get
            {
                return booleanField;
            }
            set
            {
                booleanField = value;
            }
        }

        [XmlElement(Order = 1)]
        public CodeType1 Category
        {
            get
            {
                return categoryField;
            }
            set
            {
                categoryField = value;
            }
        }

        [XmlElement(Order = 2)]
        public MeasureType Quantity
        {
            get
            {
                return quantityField;
            }
            set
            {
                quantityField = value;
            }
        }

        [XmlElement(DataType = "integer", Order = 3)]
        public string Count
        {
            get
            {
                return countField;
            }
            set
            {
                countField = value;
            }
        }

        [XmlElement(Order = 4)]
        public string BooleanList
        {
            get
            {
                return booleanListField;
            }
            set
            {
                booleanListField = value;
            }
        }

        [XmlElement(Order = 5)]
        public CodeOrNullListType CategoryList
        {
            get
            {
                return categoryListField;
            }
            set
            {
                categoryListField = value;
            }
        }

        [XmlElement(Order = 6)]
        public MeasureOrNullListType QuantityList
        {
            get
            {
                return quantityListField;
            }
            set
            {
                quantityListField = value;
            }
        }

        [XmlElement(Order = 7)]
        public string CountList
        {
            get
            {
                return countListField;
            }
            set
            {
                countListField = value;
            }
        }

        [XmlElement(Order = 8)]
        public CategoryExtentType CategoryExtent
        {
            get
            {
                return categoryExtentField;
            }
            set
            {
                categoryExtentField = value;
            }
        }

        [XmlElement(Order = 9)]
        public QuantityExtentType QuantityExtent
        {
            get
            {
                return quantityExtentField;
            }
            set
            {
                quantityExtentField = value;
            }
        }

        [XmlElement(Order = 10)]
        public string CountExtent
        {
            get
            {
                return countExtentField;
            }
            set
            {
                countExtentField = value;
            }
        }

        [XmlElement(Order = 11)]
        public CompositeValueType CompositeValue
        {
            get
            {
                return compositeValueField;
            }
            set
            {
                compositeValueField = value;
            }
        }

        [XmlElement(Order = 12)]
        public object _Object
        {
            get
            {
                return _ObjectField;
            }
            set
            {
                _ObjectField = value;
            }
        }

        [XmlElement(Order = 13)]
        public string Null
        {
            get
            {
                return nullField;
            }
            set
            {
                nullField = value;
            }
        }

        [XmlAttribute(DataType = "anyURI", Form = XmlSchemaForm.Qualified)]
        public string remoteSchema
        {
            get
            {
                return remoteSchemaField;
            }
            set
            {
                remoteSchemaField = value;
            }
        }

        public bool BooleanSpecified
        {
            get
            {
                return !object.Equals(booleanField, null);
            }
        }

        public bool CategorySpecified
        {
            get
            {
                return !object.Equals(categoryField, null);
            }
        }

        public bool QuantitySpecified
        {
            get
            {
                return !object.Equals(quantityField, null);
            }
        }

        public bool CountSpecified
        {
            get
            {
                return !object.Equals(countField, null);
            }
        }

        public bool BooleanListSpecified
        {
            get
            {
                return !object.Equals(booleanListField, null);
            }
        }

        public bool CategoryListSpecified
        {
            get
            {
                return !object.Equals(categoryListField, null);
            }
        }

        public bool QuantityListSpecified
        {
            get
            {
                return !object.Equals(quantityListField, null);
            }
        }

        public bool CountListSpecified
        {
            get
            {
                return !object.Equals(countListField, null);
            }
        }

        public bool CategoryExtentSpecified
        {
            get
            {
                return !object.Equals(categoryExtentField, null);
            }
        }

        public bool QuantityExtentSpecified
        {
            get
            {
                return !object.Equals(quantityExtentField, null);
            }
        }

        public bool CountExtentSpecified
        {
            get
            {
                return !object.Equals(countExtentField, null);
            }
        }

        public bool CompositeValueSpecified
        {
            get
            {
                return !object.Equals(compositeValueField, null);
            }
        }

        public bool _ObjectSpecified
        {
            get
            {
                return !object.Equals(_ObjectField, null);
            }
        }

        public bool NullSpecified
        {
            get
            {
                return !object.Equals(nullField, null);
            }
        }

        public bool remoteSchemaSpecified
        {
            get
            {
                return !object.Equals(remoteSchemaField, null);
            }
        }
    }
}
