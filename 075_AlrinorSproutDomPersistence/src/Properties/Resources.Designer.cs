namespace Alrinor.Sprout.Dom.Persistence.Properties {
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal partial class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;

        internal static Resources instance;

        internal Resources() {
            CO5sEPhCP6SpH4XhV2.NJOADhoFiIhdt67r9V.IPEBdeTzq11jc();
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (resourceMan == null)
                {
                    resourceMan = new global::System.Resources.ResourceManager("Alrinor.Sprout.Dom.Persistence.Properties.Resources", GetTypeFromHandle(blXsMDclFwAXe3lZdo.CfGIXtTdcZLAtxDM4Z.CbQBdeDj4fraZ(33554761)).Assembly);
                }
                return resourceMan;
            }
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static string AttributeDefaultValueLengthLimit_Description {
            get {
                return ResourceManager.GetString((string)DecryptString(50436), resourceCulture);
            }
        }

        internal static string AttributeKindFilter_Description {
            get {
                return (string)LookupString(GetResourceManager(), DecryptString(50528), resourceCulture);
            }
        }
        
        internal static string AttributeNameLengthLimit_Description {
            get {
                return (string)LookupString(ResourceManager, (string)DecryptString(50594), resourceCulture);
            }
        }
        
        internal static string AttributeRegionFilter_Description {
            get {
                return (string)LookupString(GetResourceManager(), DecryptString(50670), resourceCulture);
            }
        }
        
        internal static string AttributeTypeFilter_Description {
            get {
                return (string)LookupString(GetResourceManager(), DecryptString(50740), resourceCulture);
            }
        }
        
        internal static string CodeClassification_Advanced {
            get {
                return (string)LookupString(ResourceManager, (string)DecryptString(50806), resourceCulture);
            }
        }
        
        internal static string CodeClassification_Basic {
            get {
                return (string)LookupString(ResourceManager, (string)DecryptString(50864), resourceCulture);
            }
        }
        
        internal static string CodeKindFilter_Description {
            get {
                return (string)LookupString(GetResourceManager(), DecryptString(50916), resourceCulture);
            }
        }
        
        internal static string CodeNameLengthLimit_Description {
            get {
                object obj = LookupString(ResourceManager, (string)DecryptString(50972), resourceCulture);
                return (string)obj;
            }
        }
        
        internal static string ConversionNamingScheme_Prefix {
            get {
                return (string)LookupString(GetResourceManager(), DecryptString(51038), resourceCulture);
            }
        }
        
        internal static string ConversionNamingScheme_Suffix {
            get {
                return (string)LookupString(GetResourceManager(), DecryptString(51100), resourceCulture);
            }
        }
        
        internal static string CoordinateDisplay_LocalAndWGS84 {
            get {
                return (string)LookupString(ResourceManager, (string)DecryptString(51162), resourceCulture);
            }
        }
        
        internal static string CoordinateDisplay_LocalOnly {
            get {
                return (string)LookupString(ResourceManager, (string)DecryptString(51228), resourceCulture);
            }
        }
        
        internal static string CoordinateOrder_EastingNorthing {
            get {
                return (string)LookupString(ResourceManager, (string)DecryptString(51286), resourceCulture);
            }
        }
        
        internal static string CoordinateOrder_NorthingEasting {
            get {
                return (string)LookupString(ResourceManager, (string)DecryptString(51352), resourceCulture);
            }
        }
        
        internal static string CutFillDefinitionKind_AboveReference {
            get {
                return (string)LookupString(ResourceManager, (string)DecryptString(51418), resourceCulture);
            }
        }
        
        internal static string CutFillDefinitionKind_BelowReference {
            get {
                return (string)LookupString(ResourceManager, (string)DecryptString(51494), resourceCulture);
            }
        }
        
        internal static string DescriptionLengthLimit_Description {
            get {
                return (string)LookupString(ResourceManager, (string)DecryptString(51570), resourceCulture);
            }
        }
        
        internal static string HorizontalPOI_Compound_Curve {
            get {
                return ResourceManager.GetString((string)DecryptString(51642), resourceCulture);
            }
        }
        
        internal static string HorizontalPOI_Curve_To_Spiral {
            get {
                return ResourceManager.GetString((string)DecryptString(51702), resourceCulture);
            }
        }
        
        internal static string HorizontalPOI_Point_Of_Begining {
            get {
                return (string)LookupString(ResourceManager, (string)DecryptString(51764), resourceCulture);
            }
        }
        
        internal static string HorizontalPOI_Point_Of_Curvature {
            get {
                return (string)LookupString(ResourceManager, (string)DecryptString(51830), resourceCulture);
            }
        }
        
        internal static string HorizontalPOI_Point_Of_Ending {
            get {
                return (string)LookupString(GetResourceManager(), DecryptString(51898), resourceCulture);
            }
        }
        
        internal static string HorizontalPOI_Point_Of_Intersection {
            get {
                return (string)LookupString(ResourceManager, (string)DecryptString(51960), resourceCulture);
            }
        }
        
        internal static string HorizontalPOI_Point_Of_Tangency {
            get {
                return (string)LookupString(ResourceManager, (string)DecryptString(52034), resourceCulture);
            }
        }
        
        internal static string HorizontalPOI_Radius_Point {
            get {
                return (string)LookupString(ResourceManager, (string)DecryptString(52100), resourceCulture);
            }
        }
        
        internal static string HorizontalPOI_Reverse_Curve {
            get {
                return (string)LookupString(GetResourceManager(), DecryptString(52156), resourceCulture);
            }
        }
        
        internal static string HorizontalPOI_Spiral_To_Curve {
            get {
                return (string)LookupString(GetResourceManager(), DecryptString(52214), resourceCulture);
            }
        }
        
        internal static string HorizontalPOI_Spiral_To_Spiral {
            get {
                return (string)LookupString(ResourceManager, (string)DecryptString(52276), resourceCulture);
            }
        }
        
        internal static string HorizontalPOI_Spiral_To_Tangent {
            get {
                return (string)LookupString(GetResourceManager(), DecryptString(52340), resourceCulture);
            }
        }
        
        internal static string HorizontalPOI_Tangent_To_Spiral {
            get {
                return (string)LookupString(GetResourceManager(), DecryptString(52406), resourceCulture);
            }
        }
        
        internal static string InfrastructureStationLabelKind_Chainage {
            get {
                return (string)LookupString(GetResourceManager(), DecryptString(52472), resourceCulture);
            }
        }
        
        internal static string InfrastructureStationLabelKind_Station {
            get {
                return (string)LookupString(GetResourceManager(), DecryptString(52554), resourceCulture);
            }
        }
        
        internal static string ProjectCoordinatesMethod_BasePoint {
            get {
                return (string)LookupString(ResourceManager, (string)DecryptString(52634), resourceCulture);
            }
        }
        
        internal static string ProjectCoordinatesMethod_Selection {
            get {
                return (string)LookupString(ResourceManager, (string)DecryptString(52706), resourceCulture);
            }
        }
        
        internal static string ProjectCoordinatesMethod_UserEntered {
            get {
                return (string)LookupString(ResourceManager, (string)DecryptString(52778), resourceCulture);
            }
        }
        
        internal static string QuickCodeRestriction_Description_Any {
            get {
                return (string)LookupString(ResourceManager, (string)DecryptString(52854), resourceCulture);
            }
        }
        
        internal static string QuickCodeRestriction_Description_Numeric {
            get {
                return (string)LookupString(ResourceManager, (string)DecryptString(52930), resourceCulture);
            }
        }
        
        internal static string ReflectorName_Unnamed {
            get {
                return (string)LookupString(ResourceManager, (string)DecryptString(53014), resourceCulture);
            }
        }
        
        internal static string StringableCodeRestriction_Description {
            get {
                return (string)LookupString(ResourceManager, (string)DecryptString(53060), resourceCulture);
            }
        }
        
        internal static string VerticalPOI_High_Point {
            get {
                return ResourceManager.GetString((string)DecryptString(53138), resourceCulture);
            }
        }
        
        internal static string VerticalPOI_Low_Point {
            get {
                return (string)LookupString(GetResourceManager(), DecryptString(53186), resourceCulture);
            }
        }
        
        internal static string VerticalPOI_Point_Of_Begining {
            get {
                return (string)LookupString(ResourceManager, (string)DecryptString(53232), resourceCulture);
            }
        }
        
        internal static string VerticalPOI_Point_Of_Compound_Curvature {
            get {
                return ResourceManager.GetString((string)DecryptString(53294), resourceCulture);
            }
        }
        
        internal static string VerticalPOI_Point_Of_Curvature {
            get {
                return (string)LookupString(ResourceManager, (string)DecryptString(53376), resourceCulture);
            }
        }
        
        internal static string VerticalPOI_Point_Of_Ending {
            get {
                return (string)LookupString(GetResourceManager(), DecryptString(53440), resourceCulture);
            }
        }
        
        internal static string VerticalPOI_Point_Of_Intersection {
            get {
                return (string)LookupString(GetResourceManager(), DecryptString(53498), resourceCulture);
            }
        }
        
        internal static string VerticalPOI_Point_Of_Tangency {
            get {
                return (string)LookupString(ResourceManager, (string)DecryptString(53568), resourceCulture);
            }
        }
        
        internal static string VerticalPOI_Radius_Point {
            get {
                return (string)LookupString(ResourceManager, (string)DecryptString(53630), resourceCulture);
            }
        }

        internal static bool IsInstanceNull()
        {
            return instance == null;
        }

        internal static Resources GetInstance()
        {
            return instance;
        }

        internal static object DecryptString(int d)
        {
            return l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(d);
        }

        internal static object LookupString(object a, object b, object c)
        {
            return ((System.Resources.ResourceManager)a).GetString((string)b, (System.Globalization.CultureInfo)c);
        }

        internal static object GetResourceManager()
        {
            return ResourceManager;
        }

        internal static global::System.Type GetTypeFromHandle(global::System.RuntimeTypeHandle a)
        {
            return global::System.Type.GetTypeFromHandle(a);
        }
    }
}
