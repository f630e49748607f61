namespace Alrinor.Sprout.Model.Windows {
    using System;
    
    
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal Resources() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Alrinor.Sprout.Model.Windows.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The domain object {0} could not be boxed into a view model..
        /// </summary>
        internal static string DomainViewModelBaseBoxFailed {
            get {
                return ResourceManager.GetString("DomainViewModelBaseBoxFailed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Boxing a domain object of type {0}..
        /// </summary>
        internal static string DomainViewModelBaseBoxLog {
            get {
                return ResourceManager.GetString("DomainViewModelBaseBoxLog", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No view model boxer was found for the domain object type {0}..
        /// </summary>
        internal static string DomainViewModelBaseBoxerNotFoundLog {
            get {
                return ResourceManager.GetString("DomainViewModelBaseBoxerNotFoundLog", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The boxing maps of the view model {0} are inconsistent..
        /// </summary>
        internal static string DomainViewModelBaseCheckConsistencyLog {
            get {
                return ResourceManager.GetString("DomainViewModelBaseCheckConsistencyLog", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The view model {0} holds unboxed domain objects..
        /// </summary>
        internal static string DomainViewModelBaseCheckHasDomainObjectsLog {
            get {
                return ResourceManager.GetString("DomainViewModelBaseCheckHasDomainObjectsLog", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The entity {0} holds view models..
        /// </summary>
        internal static string DomainViewModelBaseCheckHasViewModelLog {
            get {
                return ResourceManager.GetString("DomainViewModelBaseCheckHasViewModelLog", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The view model {0} is dirty: {1}..
        /// </summary>
        internal static string DomainViewModelBaseCheckIsDirtyLog {
            get {
                return ResourceManager.GetString("DomainViewModelBaseCheckIsDirtyLog", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to A constant domain object cannot be committed..
        /// </summary>
        internal static string DomainViewModelBaseCommitConstantObject {
            get {
                return ResourceManager.GetString("DomainViewModelBaseCommitConstantObject", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Committing a view model of type {0}..
        /// </summary>
        internal static string DomainViewModelBaseCommitLog {
            get {
                return ResourceManager.GetString("DomainViewModelBaseCommitLog", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to domainObject.
        /// </summary>
        internal static string DomainViewModelBaseDomainObjectParamName {
            get {
                return ResourceManager.GetString("DomainViewModelBaseDomainObjectParamName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to domainViewModel.
        /// </summary>
        internal static string DomainViewModelBaseDomainViewModelParamName {
            get {
                return ResourceManager.GetString("DomainViewModelBaseDomainViewModelParamName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to factory.
        /// </summary>
        internal static string DomainViewModelBaseFactoryParamName {
            get {
                return ResourceManager.GetString("DomainViewModelBaseFactoryParamName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The object is not a domain view model..
        /// </summary>
        internal static string DomainViewModelBaseInvalidCast {
            get {
                return ResourceManager.GetString("DomainViewModelBaseInvalidCast", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to makerContext.
        /// </summary>
        internal static string DomainViewModelBaseMakerContextParamName {
            get {
                return ResourceManager.GetString("DomainViewModelBaseMakerContextParamName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The boxed object must not be null and must keep its interface type..
        /// </summary>
        internal static string DomainViewModelBaseNewType {
            get {
                return ResourceManager.GetString("DomainViewModelBaseNewType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to A domain view model was created outside of boxing..
        /// </summary>
        internal static string DomainViewModelBaseNotFromBoxingLog {
            get {
                return ResourceManager.GetString("DomainViewModelBaseNotFromBoxingLog", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Reverting a view model of type {0}..
        /// </summary>
        internal static string DomainViewModelBaseRevertLog {
            get {
                return ResourceManager.GetString("DomainViewModelBaseRevertLog", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to simpleObject.
        /// </summary>
        internal static string DomainViewModelBaseSimpleObjectParamName {
            get {
                return ResourceManager.GetString("DomainViewModelBaseSimpleObjectParamName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unboxing returned null..
        /// </summary>
        internal static string DomainViewModelBaseUnboxingNullLog {
            get {
                return ResourceManager.GetString("DomainViewModelBaseUnboxingNullLog", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to An ignored property must be writable, so that its value is not shared..
        /// </summary>
        internal static string DomainViewModelBaseWritablePropertyException {
            get {
                return ResourceManager.GetString("DomainViewModelBaseWritablePropertyException", resourceCulture);
            }
        }
    }
}
