namespace Alrinor.Sprout.Windows.Components.Meshing
{
    /// <summary>
    /// The category, rule and justification texts of this part's code-analysis suppressions.
    /// </summary>
    internal static class SuppressMessage
    {
        public const string Category_Microsoft_Reliability = "Microsoft.Reliability";

        public const string CheckId_CA2214_DoNotCallOverridableMethodsInConstructors = "CA2214:DoNotCallOverridableMethodsInConstructors";

        public const string ExternalLibrary_Telerik = "The overridable members are called by the Telerik base controls.";
    }
}
