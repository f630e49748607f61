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
    public class ArcSolutionRecord {
        
        private arcSolutionParamOneMethodType parameterOneMethodField;
        
        private arcSolutionParamTwoMethodType parameterTwoMethodField;
        
        private calcEnteredDistanceType radiusField;
        
        private calcEnteredAngleType deltaField;
        
        private calcEnteredAngleType degreeArcField;
        
        private calcEnteredAngleType degreeChordField;
        
        private calcEnteredDistanceType arcLengthField;
        
        private calcEnteredDistanceType chordLengthField;
        
        private calcEnteredDistanceType tangentLengthField;
        
        private calcEnteredDistanceType externalDistanceField;
        
        private calcEnteredDistanceType midOrdinateDistanceField;
        
        private double segmentAreaField;
        
        private double sectorAreaField;
        
        private double filletAreaField;
        
        private LayoutData layoutDataField;
        
        private Notes notesField;
        
        private string idField;
        
        private System.DateTime timeStampField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public arcSolutionParamOneMethodType ParameterOneMethod {
            get {
                return this.parameterOneMethodField;
            }
            set {
                this.parameterOneMethodField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public arcSolutionParamTwoMethodType ParameterTwoMethod {
            get {
                return this.parameterTwoMethodField;
            }
            set {
                this.parameterTwoMethodField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public calcEnteredDistanceType Radius {
            get {
                return this.radiusField;
            }
            set {
                this.radiusField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public calcEnteredAngleType Delta {
            get {
                return this.deltaField;
            }
            set {
                this.deltaField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public calcEnteredAngleType DegreeArc {
            get {
                return this.degreeArcField;
            }
            set {
                this.degreeArcField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public calcEnteredAngleType DegreeChord {
            get {
                return this.degreeChordField;
            }
            set {
                this.degreeChordField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public calcEnteredDistanceType ArcLength {
            get {
                return this.arcLengthField;
            }
            set {
                this.arcLengthField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public calcEnteredDistanceType ChordLength {
            get {
                return this.chordLengthField;
            }
            set {
                this.chordLengthField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public calcEnteredDistanceType TangentLength {
            get {
                return this.tangentLengthField;
            }
            set {
                this.tangentLengthField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public calcEnteredDistanceType ExternalDistance {
            get {
                return this.externalDistanceField;
            }
            set {
                this.externalDistanceField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public calcEnteredDistanceType MidOrdinateDistance {
            get {
                return this.midOrdinateDistanceField;
            }
            set {
                this.midOrdinateDistanceField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public double SegmentArea {
            get {
                return this.segmentAreaField;
            }
            set {
                this.segmentAreaField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public double SectorArea {
            get {
                return this.sectorAreaField;
            }
            set {
                this.sectorAreaField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public double FilletArea {
            get {
                return this.filletAreaField;
            }
            set {
                this.filletAreaField = value;
            }
        }
        
        /// <remarks/>
        public LayoutData LayoutData {
            get {
                return this.layoutDataField;
            }
            set {
                this.layoutDataField = value;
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
		public bool ParameterOneMethodSpecified {
			get {
				return !object.Equals(this.parameterOneMethodField, null);
			}
		}

		/// <remarks/>
		public bool ParameterTwoMethodSpecified {
			get {
				return !object.Equals(this.parameterTwoMethodField, null);
			}
		}

		/// <remarks/>
		public bool RadiusSpecified {
			get {
				return !object.Equals(this.radiusField, null);
			}
		}

		/// <remarks/>
		public bool DeltaSpecified {
			get {
				return !object.Equals(this.deltaField, null);
			}
		}

		/// <remarks/>
		public bool DegreeArcSpecified {
			get {
				return !object.Equals(this.degreeArcField, null);
			}
		}

		/// <remarks/>
		public bool DegreeChordSpecified {
			get {
				return !object.Equals(this.degreeChordField, null);
			}
		}

		/// <remarks/>
		public bool ArcLengthSpecified {
			get {
				return !object.Equals(this.arcLengthField, null);
			}
		}

		/// <remarks/>
		public bool ChordLengthSpecified {
			get {
				return !object.Equals(this.chordLengthField, null);
			}
		}

		/// <remarks/>
		public bool TangentLengthSpecified {
			get {
				return !object.Equals(this.tangentLengthField, null);
			}
		}

		/// <remarks/>
		public bool ExternalDistanceSpecified {
			get {
				return !object.Equals(this.externalDistanceField, null);
			}
		}

		/// <remarks/>
		public bool MidOrdinateDistanceSpecified {
			get {
				return !object.Equals(this.midOrdinateDistanceField, null);
			}
		}

		/// <remarks/>
		public bool SegmentAreaSpecified {
			get {
				return !object.Equals(this.segmentAreaField, null);
			}
		}

		/// <remarks/>
		public bool SectorAreaSpecified {
			get {
				return !object.Equals(this.sectorAreaField, null);
			}
		}

		/// <remarks/>
		public bool FilletAreaSpecified {
			get {
				return !object.Equals(this.filletAreaField, null);
			}
		}

		/// <remarks/>
		public bool LayoutDataSpecified {
			get {
				return !object.Equals(this.layoutDataField, null);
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
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public class LayoutData {
        
        private arcLayoutMethodType layoutMethodField;
        
        private double stationField;
        
        private double pCStationField;
        
        private double deflectionAngleField;
        
        private bool deflectionAngleFieldSpecified;
        
        private double chordDistanceField;
        
        private bool chordDistanceFieldSpecified;
        
        private double previousStationField;
        
        private bool previousStationFieldSpecified;
        
        private double shortChordField;
        
        private bool shortChordFieldSpecified;
        
        private double pIStationDistanceField;
        
        private bool pIStationDistanceFieldSpecified;
        
        private double tangentDistanceField;
        
        private bool tangentDistanceFieldSpecified;
        
        private double tangentOffsetField;
        
        private bool tangentOffsetFieldSpecified;
        
        private double chordOffsetField;
        
        private bool chordOffsetFieldSpecified;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public arcLayoutMethodType LayoutMethod {
            get {
                return this.layoutMethodField;
            }
            set {
                this.layoutMethodField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public double Station {
            get {
                return this.stationField;
            }
            set {
                this.stationField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public double PCStation {
            get {
                return this.pCStationField;
            }
            set {
                this.pCStationField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public double DeflectionAngle {
            get {
                return this.deflectionAngleField;
            }
            set {
                this.deflectionAngleField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DeflectionAngleSpecified {
            get {
                return this.deflectionAngleFieldSpecified;
            }
            set {
                this.deflectionAngleFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public double ChordDistance {
            get {
                return this.chordDistanceField;
            }
            set {
                this.chordDistanceField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ChordDistanceSpecified {
            get {
                return this.chordDistanceFieldSpecified;
            }
            set {
                this.chordDistanceFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public double PreviousStation {
            get {
                return this.previousStationField;
            }
            set {
                this.previousStationField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PreviousStationSpecified {
            get {
                return this.previousStationFieldSpecified;
            }
            set {
                this.previousStationFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public double ShortChord {
            get {
                return this.shortChordField;
            }
            set {
                this.shortChordField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ShortChordSpecified {
            get {
                return this.shortChordFieldSpecified;
            }
            set {
                this.shortChordFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("PI-StationDistance", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public double PIStationDistance {
            get {
                return this.pIStationDistanceField;
            }
            set {
                this.pIStationDistanceField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PIStationDistanceSpecified {
            get {
                return this.pIStationDistanceFieldSpecified;
            }
            set {
                this.pIStationDistanceFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public double TangentDistance {
            get {
                return this.tangentDistanceField;
            }
            set {
                this.tangentDistanceField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TangentDistanceSpecified {
            get {
                return this.tangentDistanceFieldSpecified;
            }
            set {
                this.tangentDistanceFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public double TangentOffset {
            get {
                return this.tangentOffsetField;
            }
            set {
                this.tangentOffsetField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TangentOffsetSpecified {
            get {
                return this.tangentOffsetFieldSpecified;
            }
            set {
                this.tangentOffsetFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public double ChordOffset {
            get {
                return this.chordOffsetField;
            }
            set {
                this.chordOffsetField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ChordOffsetSpecified {
            get {
                return this.chordOffsetFieldSpecified;
            }
            set {
                this.chordOffsetFieldSpecified = value;
            }
        }

		/// <remarks/>
		public bool LayoutMethodSpecified {
			get {
				return !object.Equals(this.layoutMethodField, null);
			}
		}

		/// <remarks/>
		public bool StationSpecified {
			get {
				return !object.Equals(this.stationField, null);
			}
		}
        
        /// <remarks/>
		public bool PCStationSpecified {
			get {
				return !object.Equals(this.pCStationField, null);
			}
		}
	}
}
#pragma warning restore 1591
