namespace Alrinor.Sprout.Data.Legacy.Models.TrimbleDC.Enums
{
    /// <summary>
    /// Job record digit: whether curvature and refraction corrections are applied.
    /// </summary>
    internal enum CurvatureAndRefractionCorrection
    {
        No,
        Yes
    }
}
