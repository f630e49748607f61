#pragma warning disable 1591

namespace Alrinor.Sprout.Data.TrimbleXml.JobXml
{
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public class SubdivideAreaRecord {
        
        private string nameField;
        
        private distDisplayType distanceTypeField;
        
        private double areaField;
        
        private double perimeterField;
        
        private string numberOfEntitiesField;
        
        private areaEntityType[] listOfEntitiesField;
        
        private double subAreaField;
        
        private double subPerimeterField;
        
        private string numberOfSubEntitiesField;
        
        private areaEntityType[] listOfSubEntitiesField;
        
        private itemType[] createdPointsField;
        
        private Notes notesField;
        
        private string idField;
        
        private System.DateTime timeStampField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public distDisplayType DistanceType {
            get {
                return this.distanceTypeField;
            }
            set {
                this.distanceTypeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public double Area {
            get {
                return this.areaField;
            }
            set {
                this.areaField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public double Perimeter {
            get {
                return this.perimeterField;
            }
            set {
                this.perimeterField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="integer")]
        public string NumberOfEntities {
            get {
                return this.numberOfEntitiesField;
            }
            set {
                this.numberOfEntitiesField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Xml.Serialization.XmlArrayItemAttribute("Entity", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)]
        public areaEntityType[] ListOfEntities {
            get {
                return this.listOfEntitiesField;
            }
            set {
                this.listOfEntitiesField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public double SubArea {
            get {
                return this.subAreaField;
            }
            set {
                this.subAreaField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public double SubPerimeter {
            get {
                return this.subPerimeterField;
            }
            set {
                this.subPerimeterField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="integer")]
        public string NumberOfSubEntities {
            get {
                return this.numberOfSubEntitiesField;
            }
            set {
                this.numberOfSubEntitiesField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Xml.Serialization.XmlArrayItemAttribute("Entity", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)]
        public areaEntityType[] ListOfSubEntities {
            get {
                return this.listOfSubEntitiesField;
            }
            set {
                this.listOfSubEntitiesField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Xml.Serialization.XmlArrayItemAttribute("Item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)]
        public itemType[] CreatedPoints {
            get {
                return this.createdPointsField;
            }
            set {
                this.createdPointsField = value;
            }
        }
        
        /// <remarks/>
        public Notes Notes {
            get {
                return this.notesField;
            }
            set {
                this.notesField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ID {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public System.DateTime TimeStamp {
            get {
                return this.timeStampField;
            }
            set {
                this.timeStampField = value;
            }
        }

		/// <remarks/>
		public bool NameSpecified {
			get {
				return !object.Equals(this.nameField, null);
			}
		}

		/// <remarks/>
		public bool DistanceTypeSpecified {
			get {
				return !object.Equals(this.distanceTypeField, null);
			}
		}

		/// <remarks/>
		public bool AreaSpecified {
			get {
				return !object.Equals(this.areaField, null);
			}
		}

		/// <remarks/>
		public bool PerimeterSpecified {
			get {
				return !object.Equals(this.perimeterField, null);
			}
		}

		/// <remarks/>
		public bool NumberOfEntitiesSpecified {
			get {
				return !object.Equals(this.numberOfEntitiesField, null);
			}
		}

		/// <remarks/>
		public bool ListOfEntitiesSpecified {
			get {
				return !object.Equals(this.listOfEntitiesField, null);
			}
		}

		/// <remarks/>
		public bool SubAreaSpecified {
			get {
				return !object.Equals(this.subAreaField, null);
			}
		}

		/// <remarks/>
		public bool SubPerimeterSpecified {
			get {
				return !object.Equals(this.subPerimeterField, null);
			}
		}

		/// <remarks/>
		public bool NumberOfSubEntitiesSpecified {
			get {
				return !object.Equals(this.numberOfSubEntitiesField, null);
			}
		}

		/// <remarks/>
		public bool ListOfSubEntitiesSpecified {
			get {
				return !object.Equals(this.listOfSubEntitiesField, null);
			}
		}

		/// <remarks/>
		public bool CreatedPointsSpecified {
			get {
				return !object.Equals(this.createdPointsField, null);
			}
		}

		/// <remarks/>
		public bool NotesSpecified {
			get {
				return !object.Equals(this.notesField, null);
			}
		}
        
        /// <remarks/>
		public bool TimeStampSpecified {
			get {
				return !object.Equals(this.timeStampField, null);
			}
		}
	}
}
#pragma warning restore 1591
