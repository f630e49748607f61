namespace MAT
{
    /// <summary>
    /// Units of <see cref="Stuff.ConvertPressure"/>: pressure in millibar, elevation in millimetres.
    /// </summary>
    internal enum UnitPressureT
    {
        UnitPressure,
        UnitLengthMM
    }
}
