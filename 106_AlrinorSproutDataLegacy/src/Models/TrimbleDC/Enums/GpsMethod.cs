namespace Alrinor.Sprout.Data.Legacy.Models.TrimbleDC.Enums
{
    /// <summary>
    /// GNSS method of a position; Conversion maps it to and from the record's text codes, so the numbers are not written.
    /// </summary>
    internal enum GpsMethod
    {
        Undefined,
        UserInput,
        Autonomous,
        RTKFloat,
        RTKFixed,
        CopiedPoint,
        RTCMCode,
        WAAS,
        Inertial,
        WideAreaFloat,
        WideAreaFixed
    }
}
