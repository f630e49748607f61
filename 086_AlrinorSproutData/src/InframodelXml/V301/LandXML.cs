namespace Alrinor.Sprout.Data.InframodelXml.V301 {
    using System;
    using System.Linq;
    using System.Xml.Serialization;

    using AutoMapper;
    using Alrinor.Sprout.Data.LandXml.Models;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.inframodel.fi/inframodel-3.0.1")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-3.0.1", IsNullable=false)]
    public class LandXML : ILandXmlConvertible
    {
        public const string SourceNamespace = "http://www.inframodel.fi/inframodel";
        public const string TargetNamespace = "http://www.inframodel.fi/inframodel-3.0.1";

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

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Amendment", typeof(Amendment), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("Monuments", typeof(Monuments), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("GradeModel", typeof(GradeModel), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("CgPoints", typeof(CgPoints), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("Application", typeof(Application), Order=0)]
        [System.Xml.Serialization.XmlAnyElementAttribute(Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("FeatureDictionary", typeof(FeatureDictionary), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("CoordinateSystem", typeof(CoordinateSystem), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("Alignments", typeof(Alignments), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("PipeNetworks", typeof(PipeNetworks), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("Surfaces", typeof(Surfaces), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("Units", typeof(Units), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("Parcels", typeof(Parcels), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("PlanFeatures", typeof(PlanFeatures), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("Survey", typeof(Survey), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("Roadways", typeof(Roadways), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("Project", typeof(Project), Order=0)]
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

        /// <remarks/>
        public bool ItemsSpecified {
            get {
                return (this.itemsField != null);
            }
        }

        /// <remarks/>
        public bool dateSpecified {
            get {
                return !object.Equals(this.dateField, null);
            }
        }

        /// <remarks/>
        public bool timeSpecified {
            get {
                return !object.Equals(this.timeField, null);
            }
        }

        /// <remarks/>
        public bool versionSpecified {
            get {
                return (this.versionField != null);
            }
        }

        /// <remarks/>
        public bool languageSpecified {
            get {
                return (this.languageField != null);
            }
        }

        /// <remarks/>
        public bool crcSpecified {
            get {
                return (this.crcField != null);
            }
        }

        /// <summary>
        ///     Translate the current entity instance into a native <see cref="Alrinor.Sprout.Data.LandXml.V12.LandXML" />
        /// </summary>
        /// <returns>
        ///     Return the appropriate native type.
        /// </returns>
        public object ToLandXml()
        {
            var customMapping = new System.Collections.Generic.HashSet<Type>
                                {
                                    typeof(InframodelAbstractFeatureType),
                                    typeof(FeatureType),
                                    typeof(AlignmentsFeature),
                                    typeof(AlignmentsFeatureFeature),
                                    typeof(AlignmentsFeatureFeatureFeature),
                                    typeof(AlignmentCoordGeom),
                                    typeof(AlignmentCoordGeomLine),
                                    typeof(AlignmentCoordGeomLineFeature),
                                    typeof(StaEquationFeature),
                                    typeof(CrossSectFeature),
                                    typeof(AlignmentFeature),
                                    typeof(StructFeature),
                                    typeof(PipeFeature),
                                    typeof(PipeNetworksFeature),
                                    typeof(PlanFeatureFeature),
                                    typeof(ProjectFeature),
                                    typeof(BreaklineFeature),
                                    typeof(DataPointsFeature),
                                    typeof(SurfaceFeature),
                                    typeof(SurfacesFeature),
                                    typeof(AlignmentCoordGeomLineFeatureProperty),
                                    typeof(CrossSectFeatureProperty),
                                    typeof(AlignmentFeatureProperty),
                                    typeof(StaEquationFeatureProperty),
                                    typeof(AlignmentsFeatureProperty),
                                    typeof(AlignmentsFeatureFeatureProperty),
                                    typeof(AlignmentsFeatureFeatureFeatureProperty),
                                    typeof(StructFeatureProperty),
                                    typeof(PipeFeatureProperty),
                                    typeof(PipeNetworksFeatureProperty),
                                    typeof(PlanFeatureFeatureProperty),
                                    typeof(ProjectFeatureProperty),
                                    typeof(BreaklineFeatureProperty),
                                    typeof(SurfaceFeatureProperty),
                                    typeof(SurfacesFeatureProperty)
                                };

            var configuration = new MapperConfiguration(cfg =>
                {
                    cfg.CreateMap(typeof(LandXML), typeof(Alrinor.Sprout.Data.LandXml.V12.LandXML));
                    cfg.CreateMap<object[], object[]>().ConvertUsing(new CollectionConverter());

                    var typesInAssembly = typeof(LandXML).Assembly.GetTypes()
                                                         .Where(t => t.IsClass && typeof(LandXML).Namespace == t.Namespace)
                                                         .ToList();

                    var typesInV12Assembly = typeof(Alrinor.Sprout.Data.LandXml.V12.LandXML).Assembly.GetTypes()
                                                         .Where(
                                                                t => t.IsClass
                                                                     && typeof(Alrinor.Sprout.Data.LandXml.V12.LandXML).Namespace == t.Namespace)
                                                         .ToList();

                    foreach (var sourceType in typesInAssembly.Where(t => customMapping.Contains(t) == false))
                    {
                        var destinationType = typesInV12Assembly.FirstOrDefault(t => t.Name == sourceType.Name);
                        if (destinationType != default(Type))
                        {
                            cfg.CreateMap(sourceType, destinationType);
                        }
                    }

                    // map infra alignment to 12 alignment
                    cfg.CreateMap<AlignmentsFeature, Alrinor.Sprout.Data.LandXml.V12.Feature>()
                        .ForMember(dest => dest.code, x => x.MapFrom(src => "centerline"))
                        .ForMember(dest => dest.Feature1, x => x.MapFrom(src => src.Feature));

                    cfg.CreateMap<AlignmentsFeatureFeature, Alrinor.Sprout.Data.LandXml.V12.Feature>()
                        .ForMember(dest => dest.Feature1, x => x.MapFrom(src => src.Feature))
                        .ForMember(
                                   dest => dest.Value,
                                   x => x.MapFrom(
                                                  src => src.Property == null
                                                         || src.PropertySpecified == false
                                                         || !src.Property.Any(m1 => m1.labelSpecified && m1.label == AlignmentsFeatureFeaturePropertyLabel.code)
                                                             ? string.Empty
                                                             : src.Property.FirstOrDefault(m => m.labelSpecified && m.label == AlignmentsFeatureFeaturePropertyLabel.code)
                                                                  .value ?? string.Empty))
                        .ForMember(dest => dest.code, x => x.MapFrom(src => "centerline"));

                    cfg.CreateMap<AlignmentsFeatureFeatureFeature, Alrinor.Sprout.Data.LandXml.V12.Feature>();
                    cfg.CreateMap<InframodelAbstractFeatureType, Alrinor.Sprout.Data.LandXml.V12.Feature>();
                    cfg.CreateMap<FeatureType, Alrinor.Sprout.Data.LandXml.V12.Feature>();
                    cfg.CreateMap<AlignmentCoordGeom, Alrinor.Sprout.Data.LandXml.V12.CoordGeom>();
                    cfg.CreateMap<AlignmentCoordGeomLine, Alrinor.Sprout.Data.LandXml.V12.Line>();
                    cfg.CreateMap<AlignmentCoordGeomLineFeature, Alrinor.Sprout.Data.LandXml.V12.Feature>();
                    cfg.CreateMap<StaEquationFeature, Alrinor.Sprout.Data.LandXml.V12.Feature>();
                    cfg.CreateMap<CrossSectFeature, Alrinor.Sprout.Data.LandXml.V12.Feature>();
                    cfg.CreateMap<AlignmentFeature, Alrinor.Sprout.Data.LandXml.V12.Feature>();
                    cfg.CreateMap<StructFeature, Alrinor.Sprout.Data.LandXml.V12.Feature>();
                    cfg.CreateMap<PipeFeature, Alrinor.Sprout.Data.LandXml.V12.Feature>();
                    cfg.CreateMap<PipeNetworksFeature, Alrinor.Sprout.Data.LandXml.V12.Feature>();
                    cfg.CreateMap<PlanFeatureFeature, Alrinor.Sprout.Data.LandXml.V12.Feature>();
                    cfg.CreateMap<ProjectFeature, Alrinor.Sprout.Data.LandXml.V12.Feature>();
                    cfg.CreateMap<BreaklineFeature, Alrinor.Sprout.Data.LandXml.V12.Feature>();
                    cfg.CreateMap<DataPointsFeature, Alrinor.Sprout.Data.LandXml.V12.Feature>();
                    cfg.CreateMap<SurfaceFeature, Alrinor.Sprout.Data.LandXml.V12.Feature>();
                    cfg.CreateMap<SurfacesFeature, Alrinor.Sprout.Data.LandXml.V12.Feature>();

                    cfg.CreateMap<AlignmentCoordGeomLineFeatureProperty, Alrinor.Sprout.Data.LandXml.V12.Property>();
                    cfg.CreateMap<CrossSectFeatureProperty, Alrinor.Sprout.Data.LandXml.V12.Property>();
                    cfg.CreateMap<AlignmentFeatureProperty, Alrinor.Sprout.Data.LandXml.V12.Property>();
                    cfg.CreateMap<StaEquationFeatureProperty, Alrinor.Sprout.Data.LandXml.V12.Property>();
                    cfg.CreateMap<AlignmentsFeatureProperty, Alrinor.Sprout.Data.LandXml.V12.Property>();
                    cfg.CreateMap<AlignmentsFeatureFeatureProperty, Alrinor.Sprout.Data.LandXml.V12.Property>();
                    cfg.CreateMap<AlignmentsFeatureFeatureFeatureProperty, Alrinor.Sprout.Data.LandXml.V12.Property>();
                    cfg.CreateMap<StructFeatureProperty, Alrinor.Sprout.Data.LandXml.V12.Property>();
                    cfg.CreateMap<PipeFeatureProperty, Alrinor.Sprout.Data.LandXml.V12.Property>();
                    cfg.CreateMap<PipeNetworksFeatureProperty, Alrinor.Sprout.Data.LandXml.V12.Property>();
                    cfg.CreateMap<PlanFeatureFeatureProperty, Alrinor.Sprout.Data.LandXml.V12.Property>();
                    cfg.CreateMap<ProjectFeatureProperty, Alrinor.Sprout.Data.LandXml.V12.Property>();
                    cfg.CreateMap<BreaklineFeatureProperty, Alrinor.Sprout.Data.LandXml.V12.Property>();
                    cfg.CreateMap<SurfaceFeatureProperty, Alrinor.Sprout.Data.LandXml.V12.Property>();
                    cfg.CreateMap<SurfacesFeatureProperty, Alrinor.Sprout.Data.LandXml.V12.Property>();
                });

            return configuration.CreateMapper().Map<Alrinor.Sprout.Data.LandXml.V12.LandXML>(this);
        }
    }
}
