using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using AutoMapper;

namespace Alrinor.Sprout.Data.InframodelXml.V300 {
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.inframodel.fi/inframodel-3.0.0")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-3.0.0", IsNullable=false)]
    public class LandXML : Alrinor.Sprout.Data.LandXml.Models.ILandXmlConvertible {
        public const System.String SourceNamespace = "http://www.inframodel.fi/inframodel";
        public const System.String TargetNamespace = "http://www.inframodel.fi/inframodel-3.0.0";

        private object[] itemsField;

        private System.DateTime dateField;

        private System.DateTime timeField;

        private string versionField;

        private string languageField;

        private bool readOnlyField;

        private bool readOnlyFieldSpecified;

        private int landXMLIdField;

        private bool landXMLIdFieldSpecified;

        private string crcField;

        public object ToLandXml() {
			var customMapping = new HashSet<Type>
			{   
				typeof(Alrinor.Sprout.Data.InframodelXml.V300.AlignmentsFeature),                 
				typeof(Alrinor.Sprout.Data.InframodelXml.V300.AlignmentsFeatureFeature),              
				typeof(Alrinor.Sprout.Data.InframodelXml.V300.AlignmentsFeatureFeatureFeature),       
				typeof(Alrinor.Sprout.Data.InframodelXml.V300.AlignmentsFeatureFeatureFeatureProperty),

				typeof(Alrinor.Sprout.Data.InframodelXml.V300.AlignmentsFeatureFeatureProperty),       
				typeof(Alrinor.Sprout.Data.InframodelXml.V300.AlignmentsFeatureProperty),              
				typeof(Alrinor.Sprout.Data.InframodelXml.V300.AlignmentCoordGeom),                     
				typeof(Alrinor.Sprout.Data.InframodelXml.V300.AlignmentCoordGeomLineFeature),          
				typeof(Alrinor.Sprout.Data.InframodelXml.V300.AlignmentCoordGeomLine),                 
				typeof(Alrinor.Sprout.Data.InframodelXml.V300.AlignmentCoordGeomLineFeatureProperty),  
				typeof(Alrinor.Sprout.Data.InframodelXml.V300.AlignmentFeature),                      
				typeof(Alrinor.Sprout.Data.InframodelXml.V300.AlignmentFeatureProperty), 		
				typeof(Alrinor.Sprout.Data.InframodelXml.V300.BreaklineFeature),                       

				typeof(Alrinor.Sprout.Data.InframodelXml.V300.BreaklineFeatureProperty),               
				typeof(Alrinor.Sprout.Data.InframodelXml.V300.CrossSectFeature),                       
				typeof(Alrinor.Sprout.Data.InframodelXml.V300.CrossSectFeatureProperty),               
				typeof(Alrinor.Sprout.Data.InframodelXml.V300.DataPointsFeature), 	
				typeof(Alrinor.Sprout.Data.InframodelXml.V300.FeatureType),                           
				typeof(Alrinor.Sprout.Data.InframodelXml.V300.PipeFeature),                           
				typeof(Alrinor.Sprout.Data.InframodelXml.V300.PipeFeatureProperty),                    
				typeof(Alrinor.Sprout.Data.InframodelXml.V300.PipeNetworksFeature),                  
				typeof(Alrinor.Sprout.Data.InframodelXml.V300.PipeNetworksFeatureProperty),

				typeof(Alrinor.Sprout.Data.InframodelXml.V300.PlanFeatureFeature),                     
				typeof(Alrinor.Sprout.Data.InframodelXml.V300.PlanFeatureFeatureProperty),             

				typeof(Alrinor.Sprout.Data.InframodelXml.V300.ProjectFeature),                         
				typeof(Alrinor.Sprout.Data.InframodelXml.V300.ProjectFeatureProperty),                 

				typeof(Alrinor.Sprout.Data.InframodelXml.V300.StaEquationFeature),                     
				typeof(Alrinor.Sprout.Data.InframodelXml.V300.StaEquationFeatureProperty),             

				typeof(Alrinor.Sprout.Data.InframodelXml.V300.StructFeature),                          
				typeof(Alrinor.Sprout.Data.InframodelXml.V300.StructFeatureProperty),                  
				typeof(Alrinor.Sprout.Data.InframodelXml.V300.SurfaceFeature),                        
				typeof(Alrinor.Sprout.Data.InframodelXml.V300.SurfaceFeatureProperty),                 
				typeof(Alrinor.Sprout.Data.InframodelXml.V300.SurfacesFeature),                        
				typeof(Alrinor.Sprout.Data.InframodelXml.V300.SurfacesFeatureProperty),                
				typeof(Alrinor.Sprout.Data.InframodelXml.V300.InframodelAbstractFeatureType),          
			};
            var cfg = new MapperConfiguration(c =>
            {
				c.CreateMap<object[], object[]>().ConvertUsing(new CollectionConverter());
                c.CreateMap<AlignmentsFeature, LandXml.V12.Feature>()
					.ForMember(m => m.code, opt => opt.MapFrom(s => "<unreadable>"))
					.ForMember(m => m.Feature1, opt => opt.MapFrom(s => s.Feature));
				c.CreateMap<AlignmentsFeatureFeature, LandXml.V12.Feature>()
					.ForMember(m => m.Feature1, opt => opt.MapFrom(s => s.Feature))
					.ForMember(m => m.Value, opt => opt.MapFrom(s => s.Property == null || !s.PropertySpecified || !s.Property.Any(p => p.labelSpecified && (int)p.label == 1)
						? string.Empty
						: (s.Property.FirstOrDefault(p => p.labelSpecified && (int)p.label == 1).value ?? string.Empty)))
					.ForMember(m => m.code, opt => opt.MapFrom(s => "<unreadable>"));
				c.CreateMap<AlignmentsFeatureFeatureFeature, LandXml.V12.Feature>();

				c.CreateMap<AlignmentsFeatureFeatureFeatureProperty, LandXml.V12.Property>();
				c.CreateMap<AlignmentsFeatureFeatureProperty, LandXml.V12.Property>();
				c.CreateMap<AlignmentsFeatureProperty, LandXml.V12.Property>();
				c.CreateMap<AlignmentCoordGeom, LandXml.V12.CoordGeom>();
				c.CreateMap<AlignmentCoordGeomLineFeature, LandXml.V12.Feature>();
				c.CreateMap<AlignmentCoordGeomLine, LandXml.V12.Line>();
				c.CreateMap<AlignmentCoordGeomLineFeatureProperty, LandXml.V12.Property>();
				c.CreateMap<AlignmentFeature, LandXml.V12.Feature>();
				c.CreateMap<AlignmentFeatureProperty, LandXml.V12.Property>();
				c.CreateMap<BreaklineFeature, LandXml.V12.Feature>();

				c.CreateMap<BreaklineFeatureProperty, LandXml.V12.Property>();
				c.CreateMap<CrossSectFeature, LandXml.V12.Feature>();
				c.CreateMap<CrossSectFeatureProperty, LandXml.V12.Property>();
				c.CreateMap<DataPointsFeature, LandXml.V12.Feature>();
				c.CreateMap<FeatureType, LandXml.V12.Feature>();
				c.CreateMap<PipeFeature, LandXml.V12.Feature>();
				c.CreateMap<PipeFeatureProperty, LandXml.V12.Property>();
				c.CreateMap<PipeNetworksFeature, LandXml.V12.Feature>();
				c.CreateMap<PipeNetworksFeatureProperty, LandXml.V12.Property>();

				c.CreateMap<PlanFeatureFeature, LandXml.V12.Feature>();
				c.CreateMap<PlanFeatureFeatureProperty, LandXml.V12.Property>();

				c.CreateMap<ProjectFeature, LandXml.V12.Feature>();
				c.CreateMap<ProjectFeatureProperty, LandXml.V12.Property>();

				c.CreateMap<StaEquationFeature, LandXml.V12.Feature>();
				c.CreateMap<StaEquationFeatureProperty, LandXml.V12.Property>();
				
				c.CreateMap<StructFeature, LandXml.V12.Feature>();
				c.CreateMap<StructFeatureProperty, LandXml.V12.Property>();
				c.CreateMap<SurfaceFeature, LandXml.V12.Feature>();
				c.CreateMap<SurfaceFeatureProperty, LandXml.V12.Property>();
				c.CreateMap<SurfacesFeature, LandXml.V12.Feature>();
				c.CreateMap<SurfacesFeatureProperty, LandXml.V12.Property>();
				c.CreateMap<InframodelAbstractFeatureType, LandXml.V12.Feature>();
				c.CreateMap<LandXML, LandXml.V12.LandXML>();

                var Inframodel3 = Assembly.GetAssembly(typeof(LandXML)).GetTypes().Where(t => t.IsClass && t.Namespace == typeof(LandXML).Namespace).ToList();
                var Geometry = Assembly.GetAssembly(typeof(Alrinor.Sprout.Data.LandXml.V12.Feature)).GetTypes().Where(t => t.IsClass&& t.Namespace == typeof(Alrinor.Sprout.Data.LandXml.V12.Feature).Namespace).ToList();
				foreach (var sourceType in Inframodel3.Where(t => customMapping.Contains(t) == false))
				{
					var targetType = Geometry.FirstOrDefault(t => t.Name == sourceType.Name);
					if (targetType != null)
					{
						c.CreateMap(sourceType, targetType);
					}
				}

            });
            var mapper = cfg.CreateMapper();
            return mapper.Map<Alrinor.Sprout.Data.LandXml.V12.LandXML>(this);
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAnyElementAttribute(Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("Alignments", typeof(Alignments), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("Amendment", typeof(Amendment), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("Application", typeof(Application), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("CgPoints", typeof(CgPoints), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("CoordinateSystem", typeof(CoordinateSystem), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("FeatureDictionary", typeof(FeatureDictionary), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("GradeModel", typeof(GradeModel), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("Monuments", typeof(Monuments), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("Parcels", typeof(Parcels), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("PipeNetworks", typeof(PipeNetworks), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("PlanFeatures", typeof(PlanFeatures), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("Project", typeof(Project), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("Roadways", typeof(Roadways), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("Surfaces", typeof(Surfaces), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("Survey", typeof(Survey), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("Units", typeof(Units), Order=0)]
        public object[] Items {
            get {
                return this.itemsField;
            }
            set {
                this.itemsField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="date")]
        public System.DateTime date {
            get {
                return this.dateField;
            }
            set {
                this.dateField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="time")]
        public System.DateTime time {
            get {
                return this.timeField;
            }
            set {
                this.timeField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string version {
            get {
                return this.versionField;
            }
            set {
                this.versionField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string language {
            get {
                return this.languageField;
            }
            set {
                this.languageField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool readOnly {
            get {
                return this.readOnlyField;
            }
            set {
                this.readOnlyField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool readOnlySpecified {
            get {
                return this.readOnlyFieldSpecified;
            }
            set {
                this.readOnlyFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int LandXMLId {
            get {
                return this.landXMLIdField;
            }
            set {
                this.landXMLIdField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool LandXMLIdSpecified {
            get {
                return this.landXMLIdFieldSpecified;
            }
            set {
                this.landXMLIdFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string crc {
            get {
                return this.crcField;
            }
            set {
                this.crcField = value;
            }
        }

        public bool ItemsSpecified {
            get {
                return !object.Equals(this.itemsField, null);
            }
        }

        public bool dateSpecified {
            get {
                return !object.Equals(this.dateField, null);
            }
        }

        public bool timeSpecified {
            get {
                return !object.Equals(this.timeField, null);
            }
        }

        public bool versionSpecified {
            get {
                return !object.Equals(this.versionField, null);
            }
        }

        public bool languageSpecified {
            get {
                return !object.Equals(this.languageField, null);
            }
        }

        public bool crcSpecified {
            get {
                return !object.Equals(this.crcField, null);
            }
        }
	}
}
