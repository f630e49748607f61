// The texts that the COGO view models throw with, which the generated designer does not list.
namespace Alrinor.Sprout.Windows.Components.Cogo.Properties
{
    public partial class Resources
    {
        /// <summary>
        /// These texts are internal, so only this assembly can read them. Each getter calls
        /// GetString afresh with the shared resourceCulture.
        /// </summary>
        internal static string Cogo_Wizard_ComputePointApplicationViewModel_Argument_Unknown_Application_Type => ResourceManager.GetString("Cogo_Wizard_ComputePointApplicationViewModel_Argument_Unknown_Application_Type", resourceCulture);

        internal static string Cogo_Argument_NoCalculationParameter => ResourceManager.GetString("Cogo_Argument_NoCalculationParameter", resourceCulture);

        internal static string Cogo_Message_Title_Error => ResourceManager.GetString("Cogo_Message_Title_Error", resourceCulture);

        internal static string Cogo_Argument_NoDomainObject => ResourceManager.GetString("Cogo_Argument_NoDomainObject", resourceCulture);

        /// <summary>
        /// This is the only key here in lower camel case. Lookups are case-sensitive under
        /// ResourceManager's default IgnoreCase of false, so the string must match the resource
        /// entry's name exactly.
        /// </summary>
        internal static string expectedNotEqual => ResourceManager.GetString("expectedNotEqual", resourceCulture);

        /// <summary>
        /// Error_InvalidApplication and its _Details text are separate entries. Either one can come
        /// back null on its own if its entry is missing.
        /// </summary>
        internal static string Error_InvalidApplication => ResourceManager.GetString("Error_InvalidApplication", resourceCulture);

        internal static string Error_InvalidApplication_Details => ResourceManager.GetString("Error_InvalidApplication_Details", resourceCulture);

        internal static string InvalidCogoParameter => ResourceManager.GetString("InvalidCogoParameter", resourceCulture);

        /// <summary>
        /// The argument and parameter texts are plain lookups. Any format placeholders they may
        /// hold are filled by whoever reads them, not here.
        /// </summary>
        internal static string ExpectedCogoDistanceAndBearingParameterArgument => ResourceManager.GetString("ExpectedCogoDistanceAndBearingParameterArgument", resourceCulture);

        internal static string CogoParameterUnassignable => ResourceManager.GetString("CogoParameterUnassignable", resourceCulture);

        internal static string Compute_Points_Method_Intersection_TPS => ResourceManager.GetString("Compute_Points_Method_Intersection_TPS", resourceCulture);
    }
}
