namespace Alrinor.Sprout.Data.Oda.Ifc;

/// <summary>
///     定义Ifc国际单位制单位名称。
/// </summary>
internal static class IfcSIUnitNames
{
    /// <summary>
    ///     安培(AMPERE)。
    /// </summary>
    internal const string Ampere = "AMPERE";

    /// <summary>
    ///     贝克勒尔(BECQUEREL)。
    /// </summary>
    internal const string Becquerel = "BECQUEREL";

    /// <summary>
    ///     坎德拉(CANDELA)。
    /// </summary>
    internal const string Candela = "CANDELA";

    /// <summary>
    ///     库仑(COULOMB)。
    /// </summary>
    internal const string Coulomb = "COULOMB";

    /// <summary>
    ///     立方米(CUBIC_METRE)。
    /// </summary>
    internal const string CubicMetre = "CUBIC_METRE";

    /// <summary>
    ///     摄氏度(DEGREE_CELSIUS)。
    /// </summary>
    internal const string DegreeCelsius = "DEGREE_CELSIUS";

    /// <summary>
    ///     法拉(FARAD)。
    /// </summary>
    internal const string Farad = "FARAD";

    /// <summary>
    ///     克(GRAM)。
    /// </summary>
    internal const string Gram = "GRAM";

    /// <summary>
    ///     戈雷(GRAY)。
    /// </summary>
    internal const string Gray = "GRAY";

    /// <summary>
    ///     亨利(HENRY)。
    /// </summary>
    internal const string Henry = "HENRY";

    /// <summary>
    ///     赫兹(HERTZ)。
    /// </summary>
    internal const string Hertz = "HERTZ";

    /// <summary>
    ///     焦耳(JOULE)。
    /// </summary>
    internal const string Joule = "JOULE";

    /// <summary>
    ///     开尔文(KELVIN)。
    /// </summary>
    internal const string Kelvin = "KELVIN";

    /// <summary>
    ///     流明(LUMEN)。
    /// </summary>
    internal const string Lumen = "LUMEN";

    /// <summary>
    ///     勒克斯(LUX)。
    /// </summary>
    internal const string Lux = "LUX";

    /// <summary>
    ///     米(METRE)。
    /// </summary>
    internal const string Metre = "METRE";

    /// <summary>
    ///     摩尔(MOLE)。
    /// </summary>
    internal const string Mole = "MOLE";

    /// <summary>
    ///     牛顿(NEWTON)。
    /// </summary>
    internal const string Newton = "NEWTON";

    /// <summary>
    ///     欧姆(OHM)。
    /// </summary>
    internal const string Ohm = "OHM";

    /// <summary>
    ///     帕斯卡(PASCAL)。
    /// </summary>
    internal const string Pascal = "PASCAL";

    /// <summary>
    ///     弧度(RADIAN)。
    /// </summary>
    internal const string Radian = "RADIAN";

    /// <summary>
    ///     秒(SECOND)。
    /// </summary>
    internal const string Second = "SECOND";

    /// <summary>
    ///     西门子(SIEMENS)。
    /// </summary>
    internal const string Siemens = "SIEMENS";

    /// <summary>
    ///     西佛(SIEVERT)。
    /// </summary>
    internal const string Sievert = "SIEVERT";

    /// <summary>
    ///     平方米(SQUARE_METRE)。
    /// </summary>
    internal const string SquareMetre = "SQUARE_METRE";

    /// <summary>
    ///     斯特拉迪安(STERADIAN)。
    /// </summary>
    internal const string Steradian = "STERADIAN";

    /// <summary>
    ///     特斯拉(TESLA)。
    /// </summary>
    internal const string Tesla = "TESLA";

    /// <summary>
    ///     伏特(VOLT)。
    /// </summary>
    internal const string Volt = "VOLT";

    /// <summary>
    ///     瓦特(WATT)。
    /// </summary>
    internal const string Watt = "WATT";

    /// <summary>
    ///     韦伯(WEBER)。
    /// </summary>
    internal const string Weber = "WEBER";
}
