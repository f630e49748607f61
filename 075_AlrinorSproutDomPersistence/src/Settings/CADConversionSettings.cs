/*
 * Stores per-kind options for points, lines, areas, surfaces, alignments and roads: naming scheme,
 * name template, layer, code, code attributes and point height options, each kept in a
 * serializable field behind a setter that calls ThrowIfReadOnly. A static instance exposed as
 * Default is the baseline. Each HasXChanges method compares one kind's properties against it and
 * stops at the first difference, and the matching ResetSettingsForX (or ResetSettungsForSurfaces)
 * copies the same properties back from it. The constructor gives templates placeholder strings and
 * gives layers and codes empty strings; schemes, flags, defaultHeight and attribute dictionaries
 * keep their type defaults. Equality and hashing combine the PersistenceSettings base result with
 * shared static builders, and AsReadOnly and AsConstant switch the instance's mode and return it
 * for chaining.
 */
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Constraints;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Dom.Persistence.Settings
{
    [Serializable, GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataType(typeof(CADConversionSettingsMetadata))]
    public partial class CADConversionSettings : PersistenceSettings, ICADConversionSettings, IMetadataProvider, IEquatable<ICADConversionSettings>, IEquatable<CADConversionSettings>
    {
        #region FIELDZ

        /// <summary>
        /// Shared baseline returned by Default. Every HasXChanges and ResetSettingsForX method
        /// reads its properties, so those methods need it to be non-null when called. Being static
        /// readonly, it can only be assigned in a static field initializer or a static constructor.
        /// </summary>
        private static readonly CADConversionSettings sb;
        /// <summary>
        /// Static helper shared by all instances. Equals(CADConversionSettings) calls its AreEqual
        /// only after the base check passes.
        /// </summary>
        private static EqualsBuilder<CADConversionSettings> EqualsBuilder;
        /// <summary>
        /// Static helper used by GetHashCode, which passes it this instance and the base hash code
        /// as a seed.
        /// </summary>
        private static HashCodeBuilder<CADConversionSettings> HashCodeBuilder;
        #endregion
         

        #region CONSTANTZ
        #endregion

        #region FIELDZ
        /// <summary>
        /// Each field's DataMember Name is its short serialized key, distinct from the field name,
        /// and every key in this class is unique. Renaming a key would stop a serializer that
        /// honours DataMemberAttribute from matching values written under the old key.
        /// </summary>
        [DataMember(Name = "dpc")] 
        
         private PointRole defaultPointRole;
        /// <summary>
        /// The constructor does not set the naming-scheme fields, so a new instance starts with
        /// each at the enum's zero value, Prefix.
        /// </summary>
        [DataMember(Name = "pnc")] 
        
         private ConversionNamingScheme pointNamingScheme;
        [DataMember(Name = "lnc")] 
        
         private ConversionNamingScheme lineNamingScheme;
        [DataMember(Name = "anc")] 
        
         private ConversionNamingScheme areaNamingScheme;
        [DataMember(Name = "snc")] 
        
         private ConversionNamingScheme surfaceNamingScheme;
        [DataMember(Name = "alnc")] 
        
         private ConversionNamingScheme alignmentNamingScheme;
        [DataMember(Name = "rnc")] 
        
         private ConversionNamingScheme roadNamingScheme;
        /// <summary>
        /// Name templates start as placeholder strings from the constructor, and their setters
        /// reject null through NotNullConstraint.
        /// </summary>
        [DataMember(Name = "pn")] 
        
         private string pointNameTemplate;
        [DataMember(Name = "ln")] 
        
         private string lineNameTemplate;
        [DataMember(Name = "an")] 
        
         private string areaNameTemplate;
        [DataMember(Name = "sn")] 
        
         private string surfaceNameTemplate;
        [DataMember(Name = "aln")] 
        
         private string alignmentNameTemplate;
        /// <summary>
        /// Use* flags default to false. The Has and Reset methods treat each flag as a separate
        /// setting from its template.
        /// </summary>
        [DataMember(Name = "ualn")] 
        
         private bool useAlignmentNameTemplate;
        [DataMember(Name = "rln")] 
        
         private string roadNameTemplate;
        [DataMember(Name = "urln")] 
        
         private bool useRoadNameTemplate;
        [DataMember(Name = "sln")] 
        
         private string stringLineNameTemplate;
        [DataMember(Name = "usln")] 
        
         private bool useStringLineNameTemplate;
        /// <summary>
        /// The flag and the height are separate values: the flag starts false and the height starts
        /// at 0.0, and HasPointChanges compares both.
        /// </summary>
        [DataMember(Name = "udh")] 
        
         private bool useDefaultHeight;
        [DataMember(Name = "ca")] 
        
         private bool convertClosedLineToArea;
        [DataMember(Name = "uhe")] 
        
         private bool useHeightToExclude;
        [DataMember(Name = "dh")] 
        
         private double defaultHeight;
        /// <summary>
        /// Starts at -9999.999 from the constructor, while useHeightToExclude starts false.
        /// </summary>
        [DataMember(Name = "he")] 
        
         private double heightToExclude;
        /// <summary>
        /// Layer fields start as empty strings. Their setters have no null check, so null can be
        /// stored, and the Has methods then treat it as unequal to an empty string.
        /// </summary>
        [DataMember(Name = "pla")] 
        
         private string pointLayer;
        [DataMember(Name = "lla")] 
        
         private string lineLayer;
        [DataMember(Name = "ala")] 
        
         private string areaLayer;
        [DataMember(Name = "sla")] 
        
         private string surfaceLayer;
        [DataMember(Name = "alla")] 
        
         private string alignmentLayer;
        [DataMember(Name = "slla")] 
        
         private string stringLineLayer;
        /// <summary>
        /// Code and annotation strings start empty and, like layers, accept null through their
        /// setters.
        /// </summary>
        [DataMember(Name = "pco")] 
        
         private string pointCode;
        [DataMember(Name = "pci")] 
        
         private string pointCodeInformation;
        [DataMember(Name = "pcaa")] 
        
         private string pointCodeAnnotation1;
        [DataMember(Name = "pcab")] 
        
         private string pointCodeAnnotation2;
        [DataMember(Name = "pcac")] 
        
         private string pointCodeAnnotation3;
        [DataMember(Name = "pcad")] 
        
         private string pointCodeAnnotation4;
        [DataMember(Name = "lco")] 
        
         private string lineCode;
        [DataMember(Name = "aco")] 
        
         private string areaCode;
        [DataMember(Name = "alco")] 
        
         private string alignmentCode;
        /// <summary>
        /// The constructor never sets the attribute dictionaries, so they start null. The Has
        /// methods count any non-empty dictionary as a change, and the Reset methods assign
        /// Default's dictionary reference rather than copying its entries.
        /// </summary>
        [DataMember(Name = "pca")] 
        
         private IDictionary<string, object> pointCodeAttributes;
        [DataMember(Name = "lca")] 
        
         private IDictionary<string, object> lineCodeAttributes;
        [DataMember(Name = "aca")] 
        
         private IDictionary<string, object> areaCodeAttributes;
        [DataMember(Name = "alca")] 
        
         private IDictionary<string, object> alignmentCodeAttributes;
        #endregion

        #region CTORS
        
        #endregion

        #region PROPERTYZ

        /// <summary>
        /// Returns the shared static instance itself, not a copy. Every caller sees the same
        /// object, and any change made through its setters shifts the baseline used by all Has and
        /// Reset methods.
        /// </summary>
        public static CADConversionSettings Default
        {
            get { return sb; }
        }

        /// <summary>
        /// Returns the same fixed literal for every instance, overriding the base key.
        /// </summary>
        public override string SettingsKey
        {
            get { return "CADConversionSettings"; }
        }

        #endregion

        #region METHODZ

        /// <summary>
        /// Reports whether any alignment setting differs from Default, covering exactly the six
        /// properties ResetSettingsForAlignments restores. Strings use value comparison, so null
        /// and empty differ. It returns true at the first mismatch, so the order of checks affects
        /// only cost, not the result.
        /// </summary>
        public bool HasAlignmentChanges()
        {
            var settingsObj = Default;
            if (AlignmentNamingScheme != settingsObj.AlignmentNamingScheme)
                return true;
            if (AlignmentNameTemplate != settingsObj.AlignmentNameTemplate)
                return true;
            if (AlignmentCode != settingsObj.AlignmentCode)
                return true;
            // Attributes are not compared with Default's: a non-null dictionary with at least one
            // entry counts as a change, while null or empty counts as none.
            var attributes = AlignmentCodeAttributes;
            if (attributes != null && attributes.Count > 0)
                return true;
            if (AlignmentLayer != settingsObj.AlignmentLayer)
                return true;
            return UseAlignmentNameTemplate != settingsObj.UseAlignmentNameTemplate;
        }

        /// <summary>
        /// Follows the same pattern as HasAlignmentChanges for the five area properties reset by
        /// ResetSettingsForAreas; areas have no Use flag.
        /// </summary>
        public bool HasAreaChanges()
        {
            var settingsObj = Default;
            if (AreaNamingScheme != settingsObj.AreaNamingScheme)
                return true;
            if (AreaNameTemplate != settingsObj.AreaNameTemplate)
                return true;
            if (AreaCode != settingsObj.AreaCode)
                return true;
            var attributes = AreaCodeAttributes;
            if (attributes != null && attributes.Count > 0)
                return true;
            return AreaLayer != settingsObj.AreaLayer;
        }

        /// <summary>
        /// Checks the six line properties ResetSettingsForLines restores, with
        /// ConvertClosedLineToArea as the final comparison.
        /// </summary>
        public bool HasLineChanges()
        {
            var settingsObj = Default;
            if (LineNamingScheme != settingsObj.LineNamingScheme)
                return true;
            if (LineNameTemplate != settingsObj.LineNameTemplate)
                return true;
            if (LineCode != settingsObj.LineCode)
                return true;
            var attributes = LineCodeAttributes;
            if (attributes != null && attributes.Count > 0)
                return true;
            if (LineLayer != settingsObj.LineLayer)
                return true;
            return ConvertClosedLineToArea != settingsObj.ConvertClosedLineToArea;
        }

        /// <summary>
        /// Checks all fifteen point properties ResetSettingsForPoints restores. Enum, string and
        /// bool values compare exactly, while the two heights use a tolerance test.
        /// </summary>
        public bool HasPointChanges()
        {
            var settingsObj = Default;
            if (DefaultPointRole != settingsObj.DefaultPointRole)
                return true;
            if (PointNamingScheme != settingsObj.PointNamingScheme)
                return true;
            if (PointNameTemplate != settingsObj.PointNameTemplate)
                return true;
            if (PointCode != settingsObj.PointCode)
                return true;
            // Uses the same attribute rule as HasAlignmentChanges: any entry counts as a change,
            // whatever Default holds.
            var attributes = PointCodeAttributes;
            if (attributes != null && attributes.Count > 0)
                return true;
            if (PointCodeInformation != settingsObj.PointCodeInformation)
                return true;
            if (PointCodeAnnotation1 != settingsObj.PointCodeAnnotation1)
                return true;
            if (PointCodeAnnotation2 != settingsObj.PointCodeAnnotation2)
                return true;
            if (PointCodeAnnotation3 != settingsObj.PointCodeAnnotation3)
                return true;
            if (PointCodeAnnotation4 != settingsObj.PointCodeAnnotation4)
                return true;
            if (PointLayer != settingsObj.PointLayer)
                return true;
            if (UseDefaultHeight != settingsObj.UseDefaultHeight)
                return true;
            // Math.Abs of the difference must exceed double.Epsilon, the smallest positive double,
            // so in practice any nonzero difference counts. For example, DefaultHeight 0.0 against
            // a Default of 0.001 gives 0.001 > Epsilon, which is a change. If either value is NaN,
            // the difference is NaN, the comparison is false, and this check reports no change.
            if (System.Math.Abs(DefaultHeight - settingsObj.DefaultHeight) > double.Epsilon)
                return true;
            if (UseHeightToExclude != settingsObj.UseHeightToExclude)
                return true;
            // Applies the same tolerance test to HeightToExclude. For example, -9999.999 on both
            // sides gives a difference of 0, which is not greater than Epsilon, so the result is
            // false.
            return System.Math.Abs(HeightToExclude - settingsObj.HeightToExclude) > double.Epsilon;
        }

        /// <summary>
        /// Road checks also cover the string-line template, layer and flag, matching what
        /// ResetSettingsForRoads restores. There is no road layer or road code.
        /// </summary>
        public bool HasRoadChanges()
        {
            var settingsObj = Default;
            if (RoadNamingScheme != settingsObj.RoadNamingScheme)
                return true;
            if (RoadNameTemplate != settingsObj.RoadNameTemplate)
                return true;
            if (StringLineNameTemplate != settingsObj.StringLineNameTemplate)
                return true;
            if (StringLineLayer != settingsObj.StringLineLayer)
                return true;
            if (UseRoadNameTemplate != settingsObj.UseRoadNameTemplate)
                return true;
            return UseStringLineNameTemplate != settingsObj.UseStringLineNameTemplate;
        }

        /// <summary>
        /// Compares only scheme, template and layer, the three properties ResetSettungsForSurfaces
        /// restores.
        /// </summary>
        public bool HasSurfaceChanges()
        {
            var settingsObj = Default;
            if (SurfaceNamingScheme != settingsObj.SurfaceNamingScheme)
                return true;
            if (SurfaceNameTemplate != settingsObj.SurfaceNameTemplate)
                return true;
            return SurfaceLayer != settingsObj.SurfaceLayer;
        }

        /// <summary>
        /// Copies Default's alignment values back through the public setters. Each assignment
        /// therefore passes through ThrowIfReadOnly and, for templates, the null check, just as a
        /// caller's assignment would.
        /// </summary>
        public void ResetSettingsForAlignments()
        {
            var settingsObj = Default;
            AlignmentNamingScheme = settingsObj.AlignmentNamingScheme;
            AlignmentNameTemplate = settingsObj.AlignmentNameTemplate;
            AlignmentCode = settingsObj.AlignmentCode;
            // Assigns Default's dictionary reference, so afterwards this instance and Default hold
            // the same dictionary object, and entries added through one are visible through the
            // other.
            AlignmentCodeAttributes = settingsObj.AlignmentCodeAttributes;
            AlignmentLayer = settingsObj.AlignmentLayer;
            UseAlignmentNameTemplate = settingsObj.UseAlignmentNameTemplate;
        }

        /// <summary>
        /// Restores the same five area properties HasAreaChanges inspects.
        /// </summary>
        public void ResetSettingsForAreas()
        {
            var settingsObj = Default;
            AreaNamingScheme = settingsObj.AreaNamingScheme;
            AreaNameTemplate = settingsObj.AreaNameTemplate;
            AreaCode = settingsObj.AreaCode;
            AreaCodeAttributes = settingsObj.AreaCodeAttributes;
            AreaLayer = settingsObj.AreaLayer;
        }

        /// <summary>
        /// Restores the six line properties, including ConvertClosedLineToArea.
        /// </summary>
        public void ResetSettingsForLines()
        {
            var settingsObj = Default;
            LineNamingScheme = settingsObj.LineNamingScheme;
            LineNameTemplate = settingsObj.LineNameTemplate;
            LineCode = settingsObj.LineCode;
            LineCodeAttributes = settingsObj.LineCodeAttributes;
            LineLayer = settingsObj.LineLayer;
            ConvertClosedLineToArea = settingsObj.ConvertClosedLineToArea;
        }

        /// <summary>
        /// Restores the fifteen point properties HasPointChanges checks. Heights are copied
        /// exactly, so a following HasPointChanges sees height differences of 0.
        /// </summary>
        public void ResetSettingsForPoints()
        {
            var settingsObj = Default;
            DefaultPointRole = settingsObj.DefaultPointRole;
            PointNamingScheme = settingsObj.PointNamingScheme;
            PointNameTemplate = settingsObj.PointNameTemplate;
            PointCode = settingsObj.PointCode;
            // Shares Default's dictionary reference, as in ResetSettingsForAlignments.
            PointCodeAttributes = settingsObj.PointCodeAttributes;
            PointCodeInformation = settingsObj.PointCodeInformation;
            PointCodeAnnotation1 = settingsObj.PointCodeAnnotation1;
            PointCodeAnnotation2 = settingsObj.PointCodeAnnotation2;
            PointCodeAnnotation3 = settingsObj.PointCodeAnnotation3;
            PointCodeAnnotation4 = settingsObj.PointCodeAnnotation4;
            PointLayer = settingsObj.PointLayer;
            UseDefaultHeight = settingsObj.UseDefaultHeight;
            DefaultHeight = settingsObj.DefaultHeight;
            UseHeightToExclude = settingsObj.UseHeightToExclude;
            HeightToExclude = settingsObj.HeightToExclude;
        }

        /// <summary>
        /// Restores road and string-line settings. When called on Default itself, each assignment
        /// writes a value back onto the same object.
        /// </summary>
        public void ResetSettingsForRoads()
        {
            var settingsObj = Default;
            RoadNamingScheme = settingsObj.RoadNamingScheme;
            RoadNameTemplate = settingsObj.RoadNameTemplate;
            StringLineNameTemplate = settingsObj.StringLineNameTemplate;
            StringLineLayer = settingsObj.StringLineLayer;
            UseRoadNameTemplate = settingsObj.UseRoadNameTemplate;
            UseStringLineNameTemplate = settingsObj.UseStringLineNameTemplate;
        }

        /// <summary>
        /// Restores only scheme, template and layer for surfaces.
        /// </summary>
        public void ResetSettungsForSurfaces()
        {
            var settingsObj = Default;
            SurfaceNamingScheme = settingsObj.SurfaceNamingScheme;
            SurfaceNameTemplate = settingsObj.SurfaceNameTemplate;
            SurfaceLayer = settingsObj.SurfaceLayer;
        }

        #endregion

        #region CONSTRUCTORS
        /// <summary>
        /// Sets non-zero defaults only. Naming schemes stay at Prefix, Use flags and
        /// ConvertClosedLineToArea stay false, defaultHeight stays 0.0 and the four attribute
        /// dictionaries stay null. Assigning fields directly skips ThrowIfReadOnly and the template
        /// null checks.
        /// </summary>
        public CADConversionSettings()
        {
            defaultPointRole = PointRole.Measured;
            pointNameTemplate = "POINT_NAME_TEMPLATE";
            lineNameTemplate = "LINE_NAME_TEMPLATE";
            areaNameTemplate = "AREA_NAME_TEMPLATE";
            surfaceNameTemplate = "SURFACE_NAME_TEMPLATE";
            alignmentNameTemplate = "ALIGNMENT_NAME_TEMPLATE";
            roadNameTemplate = "ROAD_NAME_TEMPLATE";
            stringLineNameTemplate = "STRING_LINE_NAME_TEMPLATE";
            heightToExclude = -9999.999;
            pointLayer = string.Empty;
            lineLayer = string.Empty;
            areaLayer = string.Empty;
            surfaceLayer = string.Empty;
            alignmentLayer = string.Empty;
            stringLineLayer = string.Empty;
            pointCode = string.Empty;
            pointCodeInformation = string.Empty;
            pointCodeAnnotation1 = string.Empty;
            pointCodeAnnotation2 = string.Empty;
            pointCodeAnnotation3 = string.Empty;
            pointCodeAnnotation4 = string.Empty;
            lineCode = string.Empty;
            areaCode = string.Empty;
            alignmentCode = string.Empty;
        }

        #endregion

        #region PROPERTIES
        #region Settings
        /// <summary>
        /// Setters in this region call ThrowIfReadOnly before storing, so a value is stored only if
        /// that call returns normally.
        /// </summary>
        public PointRole DefaultPointRole
        {
            get { return defaultPointRole; }
            set
            {
                ThrowIfReadOnly();
                defaultPointRole = value;
            }
        }

        public ConversionNamingScheme PointNamingScheme
        {
            get { return pointNamingScheme; }
            set
            {
                ThrowIfReadOnly();
                pointNamingScheme = value;
            }
        }

        public ConversionNamingScheme LineNamingScheme
        {
            get { return lineNamingScheme; }
            set
            {
                ThrowIfReadOnly();
                lineNamingScheme = value;
            }
        }

        public ConversionNamingScheme AreaNamingScheme
        {
            get { return areaNamingScheme; }
            set
            {
                ThrowIfReadOnly();
                areaNamingScheme = value;
            }
        }

        public ConversionNamingScheme SurfaceNamingScheme
        {
            get { return surfaceNamingScheme; }
            set
            {
                ThrowIfReadOnly();
                surfaceNamingScheme = value;
            }
        }

        public ConversionNamingScheme AlignmentNamingScheme
        {
            get { return alignmentNamingScheme; }
            set
            {
                ThrowIfReadOnly();
                alignmentNamingScheme = value;
            }
        }

        public ConversionNamingScheme RoadNamingScheme
        {
            get { return roadNamingScheme; }
            set
            {
                ThrowIfReadOnly();
                roadNamingScheme = value;
            }
        }

        /// <summary>
        /// Template setters also pass the value to NotNullConstraint.ThrowIfNotSatisfied after the
        /// read-only check. Null is refused only for templates, not for layers, codes or attribute
        /// dictionaries.
        /// </summary>
        public string PointNameTemplate
        {
            get { return pointNameTemplate; }
            set
            {
                ThrowIfReadOnly();
                NotNullConstraint.ThrowIfNotSatisfied(value);
                pointNameTemplate = value;
            }
        }

        public string LineNameTemplate
        {
            get { return lineNameTemplate; }
            set
            {
                ThrowIfReadOnly();
                NotNullConstraint.ThrowIfNotSatisfied(value);
                lineNameTemplate = value;
            }
        }

        public string AreaNameTemplate
        {
            get { return areaNameTemplate; }
            set
            {
                ThrowIfReadOnly();
                NotNullConstraint.ThrowIfNotSatisfied(value);
                areaNameTemplate = value;
            }
        }

        public string SurfaceNameTemplate
        {
            get { return surfaceNameTemplate; }
            set
            {
                ThrowIfReadOnly();
                NotNullConstraint.ThrowIfNotSatisfied(value);
                surfaceNameTemplate = value;
            }
        }

        public string AlignmentNameTemplate
        {
            get { return alignmentNameTemplate; }
            set
            {
                ThrowIfReadOnly();
                NotNullConstraint.ThrowIfNotSatisfied(value);
                alignmentNameTemplate = value;
            }
        }

        /// <summary>
        /// The flag is stored separately from AlignmentNameTemplate; setting it neither checks nor
        /// alters the template.
        /// </summary>
        public bool UseAlignmentNameTemplate
        {
            get { return useAlignmentNameTemplate; }
            set
            {
                ThrowIfReadOnly();
                useAlignmentNameTemplate = value;
            }
        }

        public string RoadNameTemplate
        {
            get { return roadNameTemplate; }
            set
            {
                ThrowIfReadOnly();
                NotNullConstraint.ThrowIfNotSatisfied(value);
                roadNameTemplate = value;
            }
        }

        public bool UseRoadNameTemplate
        {
            get { return useRoadNameTemplate; }
            set
            {
                ThrowIfReadOnly();
                useRoadNameTemplate = value;
            }
        }

        public string StringLineNameTemplate
        {
            get { return stringLineNameTemplate; }
            set
            {
                ThrowIfReadOnly();
                NotNullConstraint.ThrowIfNotSatisfied(value);
                stringLineNameTemplate = value;
            }
        }

        public bool UseStringLineNameTemplate
        {
            get { return useStringLineNameTemplate; }
            set
            {
                ThrowIfReadOnly();
                useStringLineNameTemplate = value;
            }
        }

        public bool UseDefaultHeight
        {
            get { return useDefaultHeight; }
            set
            {
                ThrowIfReadOnly();
                useDefaultHeight = value;
            }
        }

        public bool ConvertClosedLineToArea
        {
            get { return convertClosedLineToArea; }
            set
            {
                ThrowIfReadOnly();
                convertClosedLineToArea = value;
            }
        }

        public bool UseHeightToExclude
        {
            get { return useHeightToExclude; }
            set
            {
                ThrowIfReadOnly();
                useHeightToExclude = value;
            }
        }

        /// <summary>
        /// Stored as given, with no range check; HasPointChanges compares it with a tolerance
        /// rather than ==.
        /// </summary>
        public double DefaultHeight
        {
            get { return defaultHeight; }
            set
            {
                ThrowIfReadOnly();
                defaultHeight = value;
            }
        }

        /// <summary>
        /// Stored as given, with no range check, and independent of UseHeightToExclude.
        /// </summary>
        public double HeightToExclude
        {
            get { return heightToExclude; }
            set
            {
                ThrowIfReadOnly();
                heightToExclude = value;
            }
        }

        /// <summary>
        /// Layer setters accept any value, including null.
        /// </summary>
        public string PointLayer
        {
            get { return pointLayer; }
            set
            {
                ThrowIfReadOnly();
                pointLayer = value;
            }
        }

        public string LineLayer
        {
            get { return lineLayer; }
            set
            {
                ThrowIfReadOnly();
                lineLayer = value;
            }
        }

        public string AreaLayer
        {
            get { return areaLayer; }
            set
            {
                ThrowIfReadOnly();
                areaLayer = value;
            }
        }

        public string SurfaceLayer
        {
            get { return surfaceLayer; }
            set
            {
                ThrowIfReadOnly();
                surfaceLayer = value;
            }
        }

        public string AlignmentLayer
        {
            get { return alignmentLayer; }
            set
            {
                ThrowIfReadOnly();
                alignmentLayer = value;
            }
        }

        public string StringLineLayer
        {
            get { return stringLineLayer; }
            set
            {
                ThrowIfReadOnly();
                stringLineLayer = value;
            }
        }

        public string PointCode
        {
            get { return pointCode; }
            set
            {
                ThrowIfReadOnly();
                pointCode = value;
            }
        }

        public string PointCodeInformation
        {
            get { return pointCodeInformation; }
            set
            {
                ThrowIfReadOnly();
                pointCodeInformation = value;
            }
        }

        public string PointCodeAnnotation1
        {
            get { return pointCodeAnnotation1; }
            set
            {
                ThrowIfReadOnly();
                pointCodeAnnotation1 = value;
            }
        }

        public string PointCodeAnnotation2
        {
            get { return pointCodeAnnotation2; }
            set
            {
                ThrowIfReadOnly();
                pointCodeAnnotation2 = value;
            }
        }

        public string PointCodeAnnotation3
        {
            get { return pointCodeAnnotation3; }
            set
            {
                ThrowIfReadOnly();
                pointCodeAnnotation3 = value;
            }
        }

        public string PointCodeAnnotation4
        {
            get { return pointCodeAnnotation4; }
            set
            {
                ThrowIfReadOnly();
                pointCodeAnnotation4 = value;
            }
        }

        public string LineCode
        {
            get { return lineCode; }
            set
            {
                ThrowIfReadOnly();
                lineCode = value;
            }
        }

        public string AreaCode
        {
            get { return areaCode; }
            set
            {
                ThrowIfReadOnly();
                areaCode = value;
            }
        }

        public string AlignmentCode
        {
            get { return alignmentCode; }
            set
            {
                ThrowIfReadOnly();
                alignmentCode = value;
            }
        }

        /// <summary>
        /// Stores the caller's dictionary reference. Later changes to that dictionary show here
        /// without passing through ThrowIfReadOnly.
        /// </summary>
        public IDictionary<string, object> PointCodeAttributes
        {
            get { return pointCodeAttributes; }
            set
            {
                ThrowIfReadOnly();
                pointCodeAttributes = value;
            }
        }

        public IDictionary<string, object> LineCodeAttributes
        {
            get { return lineCodeAttributes; }
            set
            {
                ThrowIfReadOnly();
                lineCodeAttributes = value;
            }
        }

        public IDictionary<string, object> AreaCodeAttributes
        {
            get { return areaCodeAttributes; }
            set
            {
                ThrowIfReadOnly();
                areaCodeAttributes = value;
            }
        }

        public IDictionary<string, object> AlignmentCodeAttributes
        {
            get { return alignmentCodeAttributes; }
            set
            {
                ThrowIfReadOnly();
                alignmentCodeAttributes = value;
            }
        }
        #region WHERE


        #endregion
        #endregion
        #region EXPLICIT IMPLEMENTATIONS
        #endregion

        #endregion

        #region METHODS
        #region IMPLEMENTATION - IEquatable<CADConversionSettings>
        #region Public Methods

        /// <summary>
        /// Returns false if the base PersistenceSettings comparison fails, and only then asks
        /// EqualsBuilder to compare this type's members. Null handling depends on those two calls.
        /// </summary>
        public bool Equals(CADConversionSettings other)
        {
            if (!base.Equals((PersistenceSettings)other))
                return false;
            return EqualsBuilder.AreEqual(this, other);
        }

        #endregion
        #endregion
        #region IMPLEMENTATION - IEquatable<ICADConversionSettings>
        #region Public Methods

        /// <summary>
        /// obj as CADConversionSettings yields null for null or any other type. Overload resolution
        /// picks Equals(CADConversionSettings) because the exact class is a better match than the
        /// interface overload.
        /// </summary>
        public override bool Equals(object obj)
        {
            return Equals(obj as CADConversionSettings);
        }

        /// <summary>
        /// Delegates to CADConversionSettingsMetadata.AreEqual without the base.Equals step that
        /// Equals(CADConversionSettings) performs, so the two overloads reach their result by
        /// different paths.
        /// </summary>
        public bool Equals(ICADConversionSettings other)
        {
            return CADConversionSettingsMetadata.AreEqual(this, other);
        }
        #endregion
        #endregion
        #region Public Methods
        /// <summary>
        /// Seeds HashCodeBuilder with the base hash code, mirroring Equals, which also combines the
        /// base check with a builder comparison.
        /// </summary>
        public override int GetHashCode()
        {
            return HashCodeBuilder.ComputeHashCode(this, base.GetHashCode());
        }

        /// <summary>
        /// Calls MakeReadOnly on this instance and returns it, so the caller gets the same object
        /// rather than a read-only copy. This allows chaining such as new
        /// CADConversionSettings().AsReadOnly().
        /// </summary>
        public CADConversionSettings AsReadOnly()
        {
            MakeReadOnly();
            return this;
        }

        /// <summary>
        /// Follows the same pattern with MakeConstant: it changes this instance's mode and returns
        /// it for chaining.
        /// </summary>
        public CADConversionSettings AsConstant()
        {
            MakeConstant();
            return this;
        }

        #endregion
        #endregion

        /// <summary>
        /// Values are set explicitly, and Prefix = 0 is what any unassigned scheme field holds.
        /// Renumbering would change which scheme new instances start with.
        /// </summary>
        public enum ConversionNamingScheme
        {
            Prefix = 0,
            Suffix = 1,

            // Names that 127 (Alrinor.Sprout.Interactivity) uses.
            String = 2,
            Sequential = 3,
            IndexFirst = 4
        }
    }
}
