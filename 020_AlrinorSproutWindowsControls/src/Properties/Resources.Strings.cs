namespace Alrinor.Sprout.Windows.Controls.Properties {
    public partial class Resources {

        public static string ValueIsNotValidForNumericType {
            get { return ResourceManager.GetString("ValueIsNotValidForNumericType", resourceCulture); }
        }

        public static string ValidationRange {
            get { return ResourceManager.GetString("ValidationRange", resourceCulture); }
        }

        public static string ValidationMin {
            get { return ResourceManager.GetString("ValidationMin", resourceCulture); }
        }

        public static string ValidationMax {
            get { return ResourceManager.GetString("ValidationMax", resourceCulture); }
        }

        public static string ListBoxFilterKeyUsedOnInvalidObject {
            get { return ResourceManager.GetString("ListBoxFilterKeyUsedOnInvalidObject", resourceCulture); }
        }
    }
}
