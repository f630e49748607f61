using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Xml.Serialization;
using System.Linq;
namespace Alrinor.Sprout.Geomatics.Geospatial.Wmts.V101
{
    [GeneratedCode("System.Xml", "4.0.30319.34234")]
	[SerializableAttribute()]
	[DesignerCategory("code")]
	[XmlTypeAttribute(Namespace="http://www.opengis.net/gml")]
	public class RangeParametersType {
        private bool booleanField;
        private CodeType categoryField;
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
        private string remoteSchemaField;

        /// <summary>
        /// <para>
        ///  Element for boolean values. The text content contains the XML schema 'boolean' representation.
        /// </para>
        /// </summary>   
		[XmlElementAttribute(Order=0)]
		public bool Boolean
        {
			get
            {
				return this.booleanField;
			}
			set
            {
				this.booleanField = value;
			}
		}

        /// <summary>
        /// <para>
        /// Element for a code restricted to a codespace (namespace of codes), both designated by URIs.  The URI for the codeSpace defines a domain for URIs used to reference definitions; not merely a character string in a namespace where there is no assurance that the definition can be reached through the URI.
        /// </para>
        /// </summary>
        [XmlElementAttribute(Order = 1)]
        public CodeType Category
        {
            get
            {
                return this.categoryField;
            }
            set
            {
                this.categoryField = value;
            }
        }

		[XmlElementAttribute(Order=2)]
		public MeasureType Quantity
        {
			get
            {
				return this.quantityField;
			}
			set
            {
				this.quantityField = value;
			}
		}

        /// <summary>
        /// <para>Element for an integer value. The text content contains the XML schema 'integer' representation.</para>
        /// </summary>
		[XmlElementAttribute(DataType="integer", Order=3)]
		public string Count
        {
			get
            {
				return this.countField;
			}
			set
            {
				this.countField = value;
			}
		}

        [XmlElementAttribute(Order=4)]
        public string BooleanList 
        {
            get
            {
                return this.booleanListField;
            }
            set
            {
                this.booleanListField = value;
            }
        }
        [XmlElementAttribute(Order=5)]
        public CodeOrNullListType CategoryList 
        {
            get
            {
                return this.categoryListField;
            }
            set
            {
                this.categoryListField = value;
            }
        }

        [XmlElementAttribute(Order=6)]
        public MeasureOrNullListType QuantityList 
        {
            get
            {
                return this.quantityListField;
            }
            set
            {
                this.quantityListField = value;
            }
        }
        [XmlElementAttribute(Order=7)]
        public string CountList 
        {
            get
            {
                return this.countListField;
            }
            set
            {
                this.countListField = value;
            }
        }

        [XmlElementAttribute(Order=8)]
        public CategoryExtentType CategoryExtent
        {
            get
            {
                return this.categoryExtentField;
            }
            set
            {
                this.categoryExtentField = value;
            }
        }

        [XmlElementAttribute(Order=9)]
        public QuantityExtentType QuantityExtent
        {
            get
            {
                return this.quantityExtentField;
            }
            set
            {
                this.quantityExtentField = value;
            }
        }

		[XmlElementAttribute(Order=10)]
		public string CountExtent
        {
			get
            {
				return this.countExtentField;
			}
			set
            {
				this.countExtentField = value;
			}
		}

        /// <summary>
        /// <para>Element for a tuple of related range parameters, defining a composite range.</para>
        /// </summary>
        [XmlElementAttribute(Order=11)]
        public CompositeValueType CompositeValue
        {
            get
            {
                return this.compositeValueField;
            }
            set
            {
                this.compositeValueField = value;
            }
        }
        [XmlAttributeAttribute(Form=System.Xml.Schema.XmlSchemaForm.Qualified, DataType="anyURI")]
        public string remoteSchema
        {
            get
            {
                return this.remoteSchemaField;
            }
            set
            {
                this.remoteSchemaField = value;
            }
        }
    }

    [GeneratedCode("System.Xml", "4.0.30319.34234")]
	[SerializableAttribute()]
	[DesignerCategory("code")]
	[XmlTypeAttribute(Namespace="http://www.opengis.net/gml")]
	public class FileType {
        private RangeParametersType rangeParametersField;
        private string fileNameField;
        private FileValueModelType fileStructureField;
        private string mimeTypeField;
        private string compressionField;

        /// <summary>
        /// <para>One range parameter as an element in the range set. The range parameter content is not constrained beyond the use of XML schema for defining the structure of the non-spatial part of the range.</para>
        /// </summary>
        [XmlElementAttribute(Order=0)]
        public RangeParametersType rangeParameters 
        {
            get
            {
                return this.rangeParametersField;
            }
            set
            {
                this.rangeParametersField = value;
            }
        }

        /// <summary>
        /// <para> A link to an external file (encoding)</para>
        /// </summary>
		[XmlElementAttribute(DataType="anyURI", Order=1)]
		public string fileName
        {
			get
            {
				return this.fileNameField;
			}
			set
            {
				this.fileNameField = value;
			}
		}

        [XmlElementAttribute(Order=2)]
        public FileValueModelType fileStructure 
        {
            get
            {
                return this.fileStructureField;
            }
            set
            {
                this.fileStructureField = value;
            }
        }
        [XmlElementAttribute(DataType="anyURI", Order=3)]
        public string mimeType 
        {
            get
            {
                return this.mimeTypeField;
            }
            set
            {
                this.mimeTypeField = value;
            }
        }

        [XmlElementAttribute(DataType="anyURI", Order=4)]
        public string compression
        {
            get
            {
                return this.compressionField;
            }
            set
            {
                this.compressionField = value;
            }
        }
    }

    [XmlIncludeAttribute(typeof(MultiPointCoverageType))]
    [XmlIncludeAttribute(typeof(MultiSurfaceCoverageType))]
    [XmlIncludeAttribute(typeof(MultiSolidCoverageType))]
    [XmlIncludeAttribute(typeof(GridCoverageType))]
    [GeneratedCode("System.Xml", "4.0.30319.34234")]
    [SerializableAttribute()]
    [DesignerCategory("code")]
    [XmlTypeAttribute(Namespace="http://www.opengis.net/gml")]
    [XmlIncludeAttribute(typeof(RectifiedGridCoverageType))]
    [XmlIncludeAttribute(typeof(MultiCurveCoverageType))]
    public abstract class AbstractDiscreteCoverageType : AbstractCoverageType {
        private CoverageFunctionType coverageFunctionField;

        [XmlElementAttribute(Order=0)]
        public CoverageFunctionType coverageFunction
        {
            get
            {
                return this.coverageFunctionField;
            }
            set
            {
                this.coverageFunctionField = value;
            }
        }
    }
       
    [GeneratedCode("System.Xml", "4.0.30319.34234")]
    [SerializableAttribute()]
    [DesignerCategory("code")]
    [XmlTypeAttribute(Namespace="http://www.opengis.net/gml")]
    public class CoverageFunctionType {
        private object itemField;
        
        /// <summary>
        /// <para> Selects the function by which the point values can be determined from the datastructure.</para>
        /// </summary>
        [XmlElementAttribute("MappingRule", typeof(StringOrRefType), Order=0)]
        [XmlElementAttribute("GridFunction", typeof(GridFunctionType), Order=0)]
        public object Item
        {
            get
            {
                return this.itemField;
            }
            set
            {
                this.itemField = value;
            }
        }
    }
    
    [XmlIncludeAttribute(typeof(IndexMapType))]
    [GeneratedCode("System.Xml", "4.0.30319.34234")]
    [SerializableAttribute()]
    [DesignerCategory("code")]
    [XmlTypeAttribute(Namespace="http://www.opengis.net/gml")]
    public class GridFunctionType {
        private SequenceRuleType sequenceRuleField;
        private string startPointField;

        [XmlElementAttribute(Order=0)]
        public SequenceRuleType sequenceRule
        {
            get
            {
                return this.sequenceRuleField;
            }
            set
            {
                this.sequenceRuleField = value;
            }
        }

        [XmlElementAttribute(Order=1)]
        public string startPoint
        {
            get
            {
                return this.startPointField;
            }
            set
            {
                this.startPointField = value;
            }
        }
    }
    
    [GeneratedCode("System.Xml", "4.0.30319.34234")]
    [SerializableAttribute()]
    [DesignerCategory("code")]
    [XmlTypeAttribute(Namespace="http://www.opengis.net/gml")]
    public class SequenceRuleType {
        private IncrementOrder orderField;
        private bool orderFieldSpecified;
        private SequenceRuleNames valueField;
        
		[XmlAttributeAttribute()]
		public IncrementOrder order
        {
			get
            {
				return this.orderField;
			}
			set
            {
				this.orderField = value;
			}
		}
		[XmlIgnoreAttribute()]
		public bool orderSpecified
        {
			get
            {
				return this.orderFieldSpecified;
			}
			set
            {
				this.orderFieldSpecified = value;
			}
		}
        [XmlTextAttribute()]
        public SequenceRuleNames Value
        {
            get
            {
                return this.valueField;
            }
            set
            {
                this.valueField = value;
            }
        }
    }
    
    [GeneratedCode("System.Xml", "4.0.30319.34234")]
    [SerializableAttribute()]
    [DesignerCategory("code")]
    [XmlTypeAttribute(Namespace="http://www.opengis.net/gml")]
    public class IndexMapType : GridFunctionType {
        private string lookUpTableField;
        
        [XmlElementAttribute(Order=0)]
        public string lookUpTable
        {
            get
            {
                return this.lookUpTableField;
            }
            set
            {
                this.lookUpTableField = value;
            }
        }
    }
    
    [GeneratedCode("System.Xml", "4.0.30319.34234")]
    [SerializableAttribute()]
    [DesignerCategory("code")]
    [XmlTypeAttribute(Namespace="http://www.opengis.net/gml")]
    public class RectifiedGridCoverageType : AbstractDiscreteCoverageType {
    }

    [GeneratedCode("System.Xml", "4.0.30319.34234")]
    [SerializableAttribute()]
    [DesignerCategory("code")]
    [XmlTypeAttribute(Namespace="http://www.opengis.net/gml")]
    public class GridCoverageType : AbstractDiscreteCoverageType {
    }
    
    [GeneratedCode("System.Xml", "4.0.30319.34234")]
    [SerializableAttribute()]
    [DesignerCategory("code")]
    [XmlTypeAttribute(Namespace="http://www.opengis.net/gml")]
    public class MultiSolidCoverageType : AbstractDiscreteCoverageType {
    }
    
    [GeneratedCode("System.Xml", "4.0.30319.34234")]
    [SerializableAttribute()]
    [DesignerCategory("code")]
    [XmlTypeAttribute(Namespace="http://www.opengis.net/gml")]
    public class MultiSurfaceCoverageType : AbstractDiscreteCoverageType {
    }
    
    [GeneratedCode("System.Xml", "4.0.30319.34234")]
    [SerializableAttribute()]
    [DesignerCategory("code")]
    [XmlTypeAttribute(Namespace="http://www.opengis.net/gml")]
    public class MultiCurveCoverageType : AbstractDiscreteCoverageType {
    }
    
    [GeneratedCode("System.Xml", "4.0.30319.34234")]
    [SerializableAttribute()]
    [DesignerCategory("code")]
    [XmlTypeAttribute(Namespace="http://www.opengis.net/gml")]
    public class MultiPointCoverageType : AbstractDiscreteCoverageType {
    }
    
    [GeneratedCode("System.Xml", "4.0.30319.34234")]
    [SerializableAttribute()]
    [DesignerCategory("code")]
    [XmlTypeAttribute(Namespace="http://www.opengis.net/gml")]
    public abstract class AbstractContinuousCoverageType : AbstractCoverageType {
        private CoverageFunctionType coverageFunctionField;

        [XmlElementAttribute(Order=0)]
        public CoverageFunctionType coverageFunction
        {
            get
            {
                return this.coverageFunctionField;
            }
            set
            {
                this.coverageFunctionField = value;
            }
        }
    }
}
