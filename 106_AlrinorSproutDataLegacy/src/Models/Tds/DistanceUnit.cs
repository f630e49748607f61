namespace Alrinor.Sprout.Data.Legacy.Models.Tds
{
    /// <summary>
    /// Distance unit of a mode setup record (UN field: 0 feet, 1 metres, 2 US survey feet).
    /// </summary>
    internal enum DistanceUnit
    {
        Feet,
        Meter,
        UsSurveyFeet
    }
}
