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
    public class TriangleSolutionRecord {
        
        private triangleSolutionMethodType methodField;
        
        private calcEnteredDistanceType sideaField;
        
        private calcEnteredDistanceType sidebField;
        
        private calcEnteredDistanceType sidecField;
        
        private calcEnteredAngleType angleAField;
        
        private calcEnteredAngleType angleBField;
        
        private calcEnteredAngleType angleCField;
        
        private Notes notesField;
        
        private string idField;
        
        private System.DateTime timeStampField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public triangleSolutionMethodType Method {
            get {
                return this.methodField;
            }
            set {
                this.methodField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public calcEnteredDistanceType Sidea {
            get {
                return this.sideaField;
            }
            set {
                this.sideaField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public calcEnteredDistanceType Sideb {
            get {
                return this.sidebField;
            }
            set {
                this.sidebField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public calcEnteredDistanceType Sidec {
            get {
                return this.sidecField;
            }
            set {
                this.sidecField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public calcEnteredAngleType AngleA {
            get {
                return this.angleAField;
            }
            set {
                this.angleAField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public calcEnteredAngleType AngleB {
            get {
                return this.angleBField;
            }
            set {
                this.angleBField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public calcEnteredAngleType AngleC {
            get {
                return this.angleCField;
            }
            set {
                this.angleCField = value;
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
		public bool MethodSpecified {
			get {
				return !object.Equals(this.methodField, null);
			}
		}

		/// <remarks/>
		public bool SideaSpecified {
			get {
				return !object.Equals(this.sideaField, null);
			}
		}

		/// <remarks/>
		public bool SidebSpecified {
			get {
				return !object.Equals(this.sidebField, null);
			}
		}

		/// <remarks/>
		public bool SidecSpecified {
			get {
				return !object.Equals(this.sidecField, null);
			}
		}

		/// <remarks/>
		public bool AngleASpecified {
			get {
				return !object.Equals(this.angleAField, null);
			}
		}

		/// <remarks/>
		public bool AngleBSpecified {
			get {
				return !object.Equals(this.angleBField, null);
			}
		}

		/// <remarks/>
		public bool AngleCSpecified {
			get {
				return !object.Equals(this.angleCField, null);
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
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class calcEnteredDistanceType {
        
        private booleanType calculatedField;
        
        private double valueField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public booleanType Calculated {
            get {
                return this.calculatedField;
            }
            set {
                this.calculatedField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlTextAttribute()]
        public double Value {
            get {
                return this.valueField;
            }
            set {
                this.valueField = value;
            }
        }

		/// <remarks/>
		public bool CalculatedSpecified {
			get {
				return !object.Equals(this.calculatedField, null);
			}
		}

		/// <remarks/>
		public bool ValueSpecified {
			get {
				return !object.Equals(this.valueField, null);
			}
		}
	}
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class calcEnteredAngleType {
        
        private booleanType calculatedField;
        
        private double valueField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public booleanType Calculated {
            get {
                return this.calculatedField;
            }
            set {
                this.calculatedField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlTextAttribute()]
        public double Value {
            get {
                return this.valueField;
            }
            set {
                this.valueField = value;
            }
        }

		/// <remarks/>
		public bool CalculatedSpecified {
			get {
				return !object.Equals(this.calculatedField, null);
			}
		}

		/// <remarks/>
		public bool ValueSpecified {
			get {
				return !object.Equals(this.valueField, null);
			}
		}
	}
}
#pragma warning restore 1591
