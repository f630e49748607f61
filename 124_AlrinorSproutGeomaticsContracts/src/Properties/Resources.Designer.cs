#pragma warning disable 1591

namespace Alrinor.Sprout.Geomatics.Contracts.Properties {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if ((resourceMan == null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Alrinor.Sprout.Geomatics.Contracts.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to General Canadian CSCS. Full area displayed only 20 charaters..
        /// </summary>
        public static string CscsCountryKind_Canada {
            get {
                return ResourceManager.GetString("CscsCountryKind_Canada", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Danish CSCS(-EUREF89). Full area displayed only 20 charaters..
        /// </summary>
        public static string CscsCountryKind_Denmark {
            get {
                return ResourceManager.GetString("CscsCountryKind_Denmark", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to French CSCS (Lambert-93).
        /// </summary>
        public static string CscsCountryKind_France {
            get {
                return ResourceManager.GetString("CscsCountryKind_France", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to GenericASCII.
        /// </summary>
        public static string CscsCountryKind_GenericAscii {
            get {
                return ResourceManager.GetString("CscsCountryKind_GenericAscii", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Dutch CSCS (EPSGAnyAscii). Full area displayed only 20 charaters..
        /// </summary>
        public static string CscsCountryKind_Holland {
            get {
                return ResourceManager.GetString("CscsCountryKind_Holland", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to NADCON.
        /// </summary>
        public static string CscsCountryKind_NADCON {
            get {
                return ResourceManager.GetString("CscsCountryKind_NADCON", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to New Zealand Generic CSCS. Full area displayed only 20 charaters..
        /// </summary>
        public static string CscsCountryKind_NewZealand {
            get {
                return ResourceManager.GetString("CscsCountryKind_NewZealand", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Swiss New CSCS (EPSGAnyAscii). Full area displayed only 20 charaters..
        /// </summary>
        public static string CscsCountryKind_Switzerland {
            get {
                return ResourceManager.GetString("CscsCountryKind_Switzerland", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to UK National Grid CSCS (EPSGAnyAscii).
        /// </summary>
        public static string CscsCountryKind_UK {
            get {
                return ResourceManager.GetString("CscsCountryKind_UK", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Undefined.
        /// </summary>
        public static string CscsCountryKind_Undefined {
            get {
                return ResourceManager.GetString("CscsCountryKind_Undefined", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to BiLinear.
        /// </summary>
        public static string CscsInterpolationKind_Bilinear {
            get {
                return ResourceManager.GetString("CscsInterpolationKind_Bilinear", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to BiQuadratic.
        /// </summary>
        public static string CscsInterpolationKind_Biquadratic {
            get {
                return ResourceManager.GetString("CscsInterpolationKind_Biquadratic", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Spline.
        /// </summary>
        public static string CscsInterpolationKind_Spline {
            get {
                return ResourceManager.GetString("CscsInterpolationKind_Spline", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Undefined.
        /// </summary>
        public static string CscsInterpolationKind_Undefined {
            get {
                return ResourceManager.GetString("CscsInterpolationKind_Undefined", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Bilinear.
        /// </summary>
        public static string GeoidInterpolationKind_Bilinear {
            get {
                return ResourceManager.GetString("GeoidInterpolationKind_Bilinear", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to BiQuadratic.
        /// </summary>
        public static string GeoidInterpolationKind_Biquadratic {
            get {
                return ResourceManager.GetString("GeoidInterpolationKind_Biquadratic", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Spline.
        /// </summary>
        public static string GeoidInterpolationKind_Spline {
            get {
                return ResourceManager.GetString("GeoidInterpolationKind_Spline", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Undefined.
        /// </summary>
        public static string GeoidInterpolationKind_Undefined {
            get {
                return ResourceManager.GetString("GeoidInterpolationKind_Undefined", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to One Observation.
        /// </summary>
        public static string ObservationKind_One {
            get {
                return ResourceManager.GetString("ObservationKind_One", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to One and Two  Correction Observations.
        /// </summary>
        public static string ObservationKind_OneAndTwo {
            get {
                return ResourceManager.GetString("ObservationKind_OneAndTwo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Undefined.
        /// </summary>
        public static string ObservationKind_Undefined {
            get {
                return ResourceManager.GetString("ObservationKind_Undefined", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Convergence Angle.
        /// </summary>
        public static string RotationDeterminationKind_ConvergenceAngle {
            get {
                return ResourceManager.GetString("RotationDeterminationKind_ConvergenceAngle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Define Points.
        /// </summary>
        public static string RotationDeterminationKind_Points {
            get {
                return ResourceManager.GetString("RotationDeterminationKind_Points", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Undefined.
        /// </summary>
        public static string RotationDeterminationKind_Undefined {
            get {
                return ResourceManager.GetString("RotationDeterminationKind_Undefined", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to User Entered.
        /// </summary>
        public static string RotationDeterminationKind_UserEntered {
            get {
                return ResourceManager.GetString("RotationDeterminationKind_UserEntered", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to WGS84 North.
        /// </summary>
        public static string RotationDeterminationKind_WGS84North {
            get {
                return ResourceManager.GetString("RotationDeterminationKind_WGS84North", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Combined Scale Factor.
        /// </summary>
        public static string ScaleDeterminationKind_CombinedScaleFactor {
            get {
                return ResourceManager.GetString("ScaleDeterminationKind_CombinedScaleFactor", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Known Height.
        /// </summary>
        public static string ScaleDeterminationKind_KnownHeight {
            get {
                return ResourceManager.GetString("ScaleDeterminationKind_KnownHeight", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Known Point.
        /// </summary>
        public static string ScaleDeterminationKind_KnownPoint {
            get {
                return ResourceManager.GetString("ScaleDeterminationKind_KnownPoint", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Undefined.
        /// </summary>
        public static string ScaleDeterminationKind_Undefined {
            get {
                return ResourceManager.GetString("ScaleDeterminationKind_Undefined", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to User Entered.
        /// </summary>
        public static string ScaleDeterminationKind_UserEntered {
            get {
                return ResourceManager.GetString("ScaleDeterminationKind_UserEntered", resourceCulture);
            }
        }
    }
}

#pragma warning restore 1591
