using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Math.Units;

namespace Alrinor.Sprout.Data.LandXml.Export
{
    /// <summary>
    /// Which LandXML units element (Metric or Imperial) the exports write for the project's unit settings.
    /// </summary>
    internal static class UnitSettingsExtensions
    {
        /// <summary>
        /// Imperial when the project's distances are in inches, feet, yards or miles; Metric otherwise (the default).
        /// </summary>
        public static UnitKind ToUnitKind(this IUnitSettings unitSettings)
        {
            switch (unitSettings.DistanceUnit)
            {
                case LinearUnit.Inch:
                case LinearUnit.Foot:
                case LinearUnit.UsSurveyFoot:
                case LinearUnit.Yard:
                case LinearUnit.Mile:
                case LinearUnit.UsSurveyMile:
                    return UnitKind.Imperial;
                default:
                    return UnitKind.Metric;
            }
        }
    }
}
