// Resource texts that the part's code reads and that the first commit's designer file does not declare.
// The designer's own keys are hidden by the obfuscator (not decoded): those accessors return null.
namespace Alrinor.Sprout.Dom.Persistence.Properties {
    internal partial class Resources {

        internal static string Err_ArgumentNull => ResourceManager.GetString("Err_ArgumentNull", resourceCulture);

        internal static string Common_ArgumentNull => ResourceManager.GetString("Common_ArgumentNull", resourceCulture);

        internal static string Common_ObjectNull => ResourceManager.GetString("Common_ObjectNull", resourceCulture);

        internal static string Common_TypeIsNull => ResourceManager.GetString("Common_TypeIsNull", resourceCulture);

        internal static string Common_AssemblyIsNull => ResourceManager.GetString("Common_AssemblyIsNull", resourceCulture);

        internal static string CodeClassification_CodeCannotBeNull => ResourceManager.GetString("CodeClassification_CodeCannotBeNull", resourceCulture);

        internal static string CodeClassification_CodeTableCannotBeNull => ResourceManager.GetString("CodeClassification_CodeTableCannotBeNull", resourceCulture);

        internal static string CodeClassification_DisplayNameCannotBeNullOrEmpty => ResourceManager.GetString("CodeClassification_DisplayNameCannotBeNullOrEmpty", resourceCulture);

        internal static string CodeClassification_NameCannotBeNullOrEmpty => ResourceManager.GetString("CodeClassification_NameCannotBeNullOrEmpty", resourceCulture);
    }
}
