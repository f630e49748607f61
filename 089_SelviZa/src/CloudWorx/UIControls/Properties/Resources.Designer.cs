namespace SelviZa.CloudWorx.UIControls.Properties
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources()
        {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if ((resourceMan == null))
                {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("SelviZa.CloudWorx.UIControls.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture
        {
            get
            {
                return resourceCulture;
            }
            set
            {
                resourceCulture = value;
            }
        }

        internal static global::System.Drawing.Bitmap alignscanner16
        {
            get
            {
                object obj = ResourceManager.GetObject("alignscanner16", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap clash_display
        {
            get
            {
                object obj = ResourceManager.GetObject("clash_display", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap clash_focus
        {
            get
            {
                object obj = ResourceManager.GetObject("clash_focus", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap clash_process
        {
            get
            {
                object obj = ResourceManager.GetObject("clash_process", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap clash_setting
        {
            get
            {
                object obj = ResourceManager.GetObject("clash_setting", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap clashsetting16
        {
            get
            {
                object obj = ResourceManager.GetObject("clashsetting16", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Icon CloudWorx
        {
            get
            {
                object obj = ResourceManager.GetObject("CloudWorx", resourceCulture);
                return ((global::System.Drawing.Icon)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap IMP_HIERARCHY_IMAGE_CONTRLSPACE1
        {
            get
            {
                object obj = ResourceManager.GetObject("IMP_HIERARCHY_IMAGE_CONTRLSPACE1", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap IMP_HIERARCHY_IMAGE_CONTRLSPACE2
        {
            get
            {
                object obj = ResourceManager.GetObject("IMP_HIERARCHY_IMAGE_CONTRLSPACE2", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap IMP_HIERARCHY_IMAGE_CUT1
        {
            get
            {
                object obj = ResourceManager.GetObject("IMP_HIERARCHY_IMAGE_CUT1", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap IMP_HIERARCHY_IMAGE_CUT2
        {
            get
            {
                object obj = ResourceManager.GetObject("IMP_HIERARCHY_IMAGE_CUT2", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap IMP_HIERARCHY_IMAGE_DATABASE1
        {
            get
            {
                object obj = ResourceManager.GetObject("IMP_HIERARCHY_IMAGE_DATABASE1", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap IMP_HIERARCHY_IMAGE_DATABASE2
        {
            get
            {
                object obj = ResourceManager.GetObject("IMP_HIERARCHY_IMAGE_DATABASE2", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap IMP_HIERARCHY_IMAGE_MODELS1
        {
            get
            {
                object obj = ResourceManager.GetObject("IMP_HIERARCHY_IMAGE_MODELS1", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap IMP_HIERARCHY_IMAGE_MODELS2
        {
            get
            {
                object obj = ResourceManager.GetObject("IMP_HIERARCHY_IMAGE_MODELS2", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap IMP_HIERARCHY_IMAGE_MULTI_IMAGE1
        {
            get
            {
                object obj = ResourceManager.GetObject("IMP_HIERARCHY_IMAGE_MULTI_IMAGE1", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap IMP_HIERARCHY_IMAGE_MULTI_IMAGE2
        {
            get
            {
                object obj = ResourceManager.GetObject("IMP_HIERARCHY_IMAGE_MULTI_IMAGE2", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap IMP_HIERARCHY_IMAGE_RED_FOLDER1
        {
            get
            {
                object obj = ResourceManager.GetObject("IMP_HIERARCHY_IMAGE_RED_FOLDER1", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap IMP_HIERARCHY_IMAGE_RED_FOLDER2
        {
            get
            {
                object obj = ResourceManager.GetObject("IMP_HIERARCHY_IMAGE_RED_FOLDER2", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap IMP_HIERARCHY_IMAGE_REGISTRATION1
        {
            get
            {
                object obj = ResourceManager.GetObject("IMP_HIERARCHY_IMAGE_REGISTRATION1", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap IMP_HIERARCHY_IMAGE_REGISTRATION2
        {
            get
            {
                object obj = ResourceManager.GetObject("IMP_HIERARCHY_IMAGE_REGISTRATION2", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap IMP_HIERARCHY_IMAGE_SCAN_PCE1
        {
            get
            {
                object obj = ResourceManager.GetObject("IMP_HIERARCHY_IMAGE_SCAN_PCE1", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap IMP_HIERARCHY_IMAGE_SCAN_PCE2
        {
            get
            {
                object obj = ResourceManager.GetObject("IMP_HIERARCHY_IMAGE_SCAN_PCE2", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap IMP_HIERARCHY_IMAGE_SCAN1
        {
            get
            {
                object obj = ResourceManager.GetObject("IMP_HIERARCHY_IMAGE_SCAN1", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap IMP_HIERARCHY_IMAGE_SCAN2
        {
            get
            {
                object obj = ResourceManager.GetObject("IMP_HIERARCHY_IMAGE_SCAN2", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap IMP_HIERARCHY_IMAGE_SCANNER1
        {
            get
            {
                object obj = ResourceManager.GetObject("IMP_HIERARCHY_IMAGE_SCANNER1", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap IMP_HIERARCHY_IMAGE_SCANNER2
        {
            get
            {
                object obj = ResourceManager.GetObject("IMP_HIERARCHY_IMAGE_SCANNER2", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap IMP_HIERARCHY_IMAGE_SCANWORLD1
        {
            get
            {
                object obj = ResourceManager.GetObject("IMP_HIERARCHY_IMAGE_SCANWORLD1", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap IMP_HIERARCHY_IMAGE_SCANWORLD2
        {
            get
            {
                object obj = ResourceManager.GetObject("IMP_HIERARCHY_IMAGE_SCANWORLD2", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap IMP_HIERARCHY_IMAGE_SERVER1
        {
            get
            {
                object obj = ResourceManager.GetObject("IMP_HIERARCHY_IMAGE_SERVER1", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap IMP_HIERARCHY_IMAGE_SERVER2
        {
            get
            {
                object obj = ResourceManager.GetObject("IMP_HIERARCHY_IMAGE_SERVER2", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap IMP_HIERARCHY_IMAGE_STATION1
        {
            get
            {
                object obj = ResourceManager.GetObject("IMP_HIERARCHY_IMAGE_STATION1", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap IMP_HIERARCHY_IMAGE_STATION2
        {
            get
            {
                object obj = ResourceManager.GetObject("IMP_HIERARCHY_IMAGE_STATION2", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap IMP_HIERARCHY_IMAGE_TAN_FOLDER1
        {
            get
            {
                object obj = ResourceManager.GetObject("IMP_HIERARCHY_IMAGE_TAN_FOLDER1", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap IMP_HIERARCHY_IMAGE_TAN_FOLDER2
        {
            get
            {
                object obj = ResourceManager.GetObject("IMP_HIERARCHY_IMAGE_TAN_FOLDER2", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap IMP_HIERARCHY_IMAGE_VIEW1
        {
            get
            {
                object obj = ResourceManager.GetObject("IMP_HIERARCHY_IMAGE_VIEW1", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap IMP_HIERARCHY_IMAGE_VIEW2
        {
            get
            {
                object obj = ResourceManager.GetObject("IMP_HIERARCHY_IMAGE_VIEW2", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap not_used
        {
            get
            {
                object obj = ResourceManager.GetObject("not_used", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap scanInfo16
        {
            get
            {
                object obj = ResourceManager.GetObject("scanInfo16", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
    }
}
