#pragma warning disable 1591

namespace Alrinor.Sprout.Windows.Controls.GraphicalView.Properties {
    using System;
    using System.Runtime.CompilerServices;
    using System.Diagnostics.CodeAnalysis;
    using System.Diagnostics;


    [global::System.CodeDom.Compiler.GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCode]
    public class Resources {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;
        internal static Resources instance;

        internal Resources() {
            Initialize();
        }

        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (resourceMan == null) {
                    resourceMan = new global::System.Resources.ResourceManager("Alrinor.Sprout.Windows.Controls.GraphicalView.Properties.Resources", global::System.Type.GetTypeFromHandle(ResolveTypeHandle(33554526)).Assembly);
                }
                return resourceMan;
            }
        }

        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        public static string AxisControl_Label_Axis_Easting {
            get {
                return (string)GetString(GetResourceManager(), DecodeString(5502), resourceCulture);
            }
        }

        public static string AxisControl_Label_Axis_Height {
            get {
                return (string)GetString(GetResourceManager(), DecodeString(5566), resourceCulture);
            }
        }

        public static string AxisControl_Label_Axis_Northing {
            get {
                return ResourceManager.GetString((string)DecodeString(5628), resourceCulture);
            }
        }

        public static string Statusbar_WalkthroughCreator {
            get {
                return (string)GetString(ResourceManager, l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(5694), resourceCulture);
            }
        }

        public static string ViewData_GoogleEarth_BusyIndicator_Text {
            get {
                return (string)GetString(GetResourceManager(), DecodeString(5754), resourceCulture);
            }
        }

        public static string ViewData_GoogleEarth_Message_InstalationLocationNotFound {
            get {
                return ((global::System.Resources.ResourceManager)GetResourceManager()).GetString(l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(5836), resourceCulture);
            }
        }

        public static string ViewData_GoogleEarth_Message_InstalationLocationNotFound1 {
            get {
                return (string)GetString(GetResourceManager(), DecodeString(5952), resourceCulture);
            }
        }

        public static string ViewData_GoogleEarth_Message_InvalidData {
            get {
                return ((global::System.Resources.ResourceManager)GetResourceManager()).GetString((string)DecodeString(6070), resourceCulture);
            }
        }

        public static string ViewData_GoogleEarth_Message_InvalidData1 {
            get {
                return ((global::System.Resources.ResourceManager)GetResourceManager()).GetString((string)DecodeString(6154), resourceCulture);
            }
        }

        public static string ViewStrip_2DPlanView {
            get {
                return (string)GetString(GetResourceManager(), l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(6240), resourceCulture);
            }
        }

        public static string ViewStrip_3D {
            get {
                return (string)GetString(GetResourceManager(), DecodeString(6284), resourceCulture);
            }
        }

        public static string ViewStrip_3DClamped {
            get {
                return (string)GetString(ResourceManager, l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(6312), resourceCulture);
            }
        }

        public static string ViewStrip_Back {
            get {
                return (string)GetString(GetResourceManager(), DecodeString(6354), resourceCulture);
            }
        }

        public static string ViewStrip_Bottom {
            get {
                return (string)GetString(GetResourceManager(), DecodeString(6386), resourceCulture);
            }
        }

        public static string ViewStrip_Disable_Lighting {
            get {
                return (string)GetString(GetResourceManager(), l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(6422), resourceCulture);
            }
        }

        public static string ViewStrip_Disable_Solid {
            get {
                return ((global::System.Resources.ResourceManager)GetResourceManager()).GetString((string)DecodeString(6478), resourceCulture);
            }
        }

        public static string ViewStrip_Disable_Wireframe {
            get {
                return ((global::System.Resources.ResourceManager)GetResourceManager()).GetString(l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(6528), resourceCulture);
            }
        }

        public static string ViewStrip_DisableRelief {
            get {
                return (string)GetString(GetResourceManager(), DecodeString(6586), resourceCulture);
            }
        }

        public static string ViewStrip_Enable_Lighting {
            get {
                return (string)GetString(GetResourceManager(), l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(6636), resourceCulture);
            }
        }

        public static string ViewStrip_Enable_Solid {
            get {
                return ((global::System.Resources.ResourceManager)GetResourceManager()).GetString((string)DecodeString(6690), resourceCulture);
            }
        }

        public static string ViewStrip_Enable_Wireframe {
            get {
                return (string)GetString(GetResourceManager(), DecodeString(6738), resourceCulture);
            }
        }

        public static string ViewStrip_EnableRelief {
            get {
                return (string)GetString(GetResourceManager(), l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(6794), resourceCulture);
            }
        }

        public static string ViewStrip_Front {
            get {
                return (string)GetString(GetResourceManager(), DecodeString(6842), resourceCulture);
            }
        }

        public static string ViewStrip_HideGrid {
            get {
                return (string)GetString(GetResourceManager(), DecodeString(6876), resourceCulture);
            }
        }

        public static string ViewStrip_Left {
            get {
                return (string)GetString(GetResourceManager(), l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(6916), resourceCulture);
            }
        }

        public static string ViewStrip_Lock_LookAt_Point_Turn_Off {
            get {
                return ((global::System.Resources.ResourceManager)GetResourceManager()).GetString(l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(6948), resourceCulture);
            }
        }

        public static string ViewStrip_Lock_LookAt_Point_Turn_On {
            get {
                return (string)GetString(GetResourceManager(), l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(7024), resourceCulture);
            }
        }

        public static string ViewStrip_Look_Around_Tooltip {
            get {
                return ((global::System.Resources.ResourceManager)GetResourceManager()).GetString(l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(7098), resourceCulture);
            }
        }

        public static string ViewStrip_NE_Isometric {
            get {
                return (string)GetString(ResourceManager, l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(7160), resourceCulture);
            }
        }

        public static string ViewStrip_NW_Isometric {
            get {
                return ((global::System.Resources.ResourceManager)GetResourceManager()).GetString((string)DecodeString(7208), resourceCulture);
            }
        }

        public static string ViewStrip_Parallel {
            get {
                return ((global::System.Resources.ResourceManager)GetResourceManager()).GetString(l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(7256), resourceCulture);
            }
        }

        public static string ViewStrip_Perspective {
            get {
                return ((global::System.Resources.ResourceManager)GetResourceManager()).GetString((string)DecodeString(7296), resourceCulture);
            }
        }

        public static string ViewStrip_Relief_MissingMasterCoordinateSystem {
            get {
                return (string)GetString(GetResourceManager(), DecodeString(7342), resourceCulture);
            }
        }

        public static string ViewStrip_Right {
            get {
                return (string)GetString(GetResourceManager(), DecodeString(7438), resourceCulture);
            }
        }

        public static string ViewStrip_Rotate_Around_Tooltip {
            get {
                return ((global::System.Resources.ResourceManager)GetResourceManager()).GetString(l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(7472), resourceCulture);
            }
        }

        public static string ViewStrip_SE_Isometric {
            get {
                return (string)GetString(GetResourceManager(), DecodeString(7538), resourceCulture);
            }
        }

        public static string ViewStrip_Shaded {
            get {
                return ((global::System.Resources.ResourceManager)GetResourceManager()).GetString(l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(7586), resourceCulture);
            }
        }

        public static string ViewStrip_Shaded_With_Edges {
            get {
                return (string)GetString(GetResourceManager(), DecodeString(7622), resourceCulture);
            }
        }

        public static string ViewStrip_ShowGrid {
            get {
                return ResourceManager.GetString((string)DecodeString(7680), resourceCulture);
            }
        }

        public static string ViewStrip_SW_Isometric {
            get {
                return ((global::System.Resources.ResourceManager)GetResourceManager()).GetString((string)DecodeString(7720), resourceCulture);
            }
        }

        public static string ViewStrip_Syncronize_GoogleEarth_Turn_Off {
            get {
                return (string)GetString(GetResourceManager(), DecodeString(7768), resourceCulture);
            }
        }

        public static string ViewStrip_Syncronize_GoogleEarth_Turn_On {
            get {
                return (string)GetString(GetResourceManager(), DecodeString(7854), resourceCulture);
            }
        }

        public static string ViewStrip_Top {
            get {
                return (string)GetString(GetResourceManager(), DecodeString(7938), resourceCulture);
            }
        }

        public static string ViewStrip_Wireframe {
            get {
                return (string)GetString(GetResourceManager(), l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(7968), resourceCulture);
            }
        }

        internal static void Initialize() {
            CO5sEPhCP6SpH4XhV2.NJOADhoFiIhdt67r9V.aNSIEC2zPAgsg();
        }

        internal static bool IsInstanceNull() {
            return (instance == null);
        }

        internal static Resources GetInstance() {
            return instance;
        }

        internal static global::System.RuntimeTypeHandle ResolveTypeHandle(int token) {
            return global::blXsMDclFwAXe3lZdo.CfGIXtTdcZLAtxDM4Z.X1CIEC8BCvpEr(token);
        }

        internal static object GetResourceManager() {
            return ResourceManager;
        }

        internal static object DecodeString(int c) {
            return l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(c);
        }

        internal static object GetString(object c, object d, object e) {
            return ((global::System.Resources.ResourceManager)c).GetString((global::System.String)d, (global::System.Globalization.CultureInfo)e);
        }
    }
}
namespace DelegateBinding {
    using System;
    using System.Reflection;


    internal class DelegateBinder {
        internal static global::System.Reflection.Module module;
        internal static DelegateBinder instance;
        internal delegate void ObjectHandler(global::System.Object o);

        internal static void BindDelegates(int typemdt) {
            global::System.Type o = ResolveType(module, 33554432 + typemdt);
            global::System.Reflection.FieldInfo[] f = o.GetFields();
            for (int i = 0; i < f.Length; i++) {
                global::System.Reflection.FieldInfo d = f[i];
                global::System.Reflection.MethodInfo e = (global::System.Reflection.MethodInfo)ResolveMethod(module, GetMetadataToken(d) + 100663296);
                SetFieldValue(d, null, global::System.Delegate.CreateDelegate(o, e));
            }
        }

        public DelegateBinder() {
            Initialize();
        }

        static DelegateBinder() {
            global::CO5sEPhCP6SpH4XhV2.NJOADhoFiIhdt67r9V.aNSIEC2zPAgsg();
            module = (global::System.Reflection.Module)GetManifestModule(global::System.Type.GetTypeFromHandle(global::blXsMDclFwAXe3lZdo.CfGIXtTdcZLAtxDM4Z.X1CIEC8BCvpEr(33554528)).Assembly);
        }

        internal static global::System.Type ResolveType(object c, int d) {
            return ((global::System.Reflection.Module)c).ResolveType(d);
        }

        internal static int GetMetadataToken(object c) {
            return ((global::System.Reflection.MemberInfo)c).MetadataToken;
        }

        internal static object ResolveMethod(object c, int d) {
            return ((global::System.Reflection.Module)c).ResolveMethod(d);
        }

        internal static void SetFieldValue(object c, object d, object e) {
            ((global::System.Reflection.FieldInfo)c).SetValue(d, e);
        }

        internal static bool IsInstanceNull() {
            return (instance == null);
        }

        internal static DelegateBinder GetInstance() {
            return instance;
        }

        internal static void Initialize() {
            global::CO5sEPhCP6SpH4XhV2.NJOADhoFiIhdt67r9V.aNSIEC2zPAgsg();
        }

        internal static object GetManifestModule(object c) {
            return ((global::System.Reflection.Assembly)c).ManifestModule;
        }
    }
}

#pragma warning restore 1591
