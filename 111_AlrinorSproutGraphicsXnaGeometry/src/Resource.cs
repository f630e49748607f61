namespace Alrinor.Sprout.Graphics.Xna.Geometry {
    using System;
    
    
    /// <summary>
    /// Strongly typed access to the embedded font resources, looked up by name through a single
    /// shared ResourceManager.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resource {
        
        /// <summary>
        /// Created on first access to ResourceManager and reused for every later lookup.
        /// </summary>
        private static global::System.Resources.ResourceManager resourceMan;
        
        /// <summary>
        /// Null by default, which makes lookups use the current thread's CurrentUICulture.
        /// </summary>
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resource() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                // Lazy creation without a lock; two threads may each build a manager, and the last
                // one stored wins, which is harmless because both read the same resources.
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Alrinor.Sprout.Graphics.Xna.Geometry.Resource", typeof(Resource).Assembly);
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
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] Arial {
            get {
                // GetObject returns null when the name is not found, so every byte[] property here
                // can return null.
                object obj = ResourceManager.GetObject("Arial", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] Arial_Italic {
            get {
                object obj = ResourceManager.GetObject("Arial_Italic", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] Consolas {
            get {
                object obj = ResourceManager.GetObject("Consolas", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] DefaultSpriteFont {
            get {
                object obj = ResourceManager.GetObject("DefaultSpriteFont", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] SegoeUI {
            get {
                object obj = ResourceManager.GetObject("SegoeUI", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] Symbols {
            get {
                object obj = ResourceManager.GetObject("Symbols", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] Webdings {
            get {
                object obj = ResourceManager.GetObject("Webdings", resourceCulture);
                return ((byte[])(obj));
            }
        }
    }
}
