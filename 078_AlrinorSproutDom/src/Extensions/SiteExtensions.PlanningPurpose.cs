namespace Alrinor.Sprout.Dom.Extensions
{
    public static partial class SiteExtensions
    {
        /// <summary>
        /// The purpose of a site that GNSS planning uses.
        /// </summary>
        public const string PlanningPurpose = "Planning";
    }
}
