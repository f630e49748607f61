namespace Alrinor.Setup.Infinity.Mba.Models
{
    /// <summary>
    /// Contains additional information about why the package was not installed.
    /// </summary>
    enum DetectResult
    {
        Undefined,
        UnsupportedOperatingSystem,
        NotInstalled
    }
}
