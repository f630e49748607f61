/*
 * Gathers string constants that name predefined color ramps, so callers refer to a ramp by a
 * compile-time identifier instead of a literal. Most constants hold their own identifier as their
 * value, but five differ. BlackBlue, BlackGreen, BlackRed and BlackWhite hold values ending in
 * "Scale", and BlueWhiteRed holds "BlueRed".
 */
namespace Alrinor.Sprout.Media
{
  public static class PredefinedColorRampMetadata
  {
    public const string Accent = "Accent";
    /// <summary>
    /// Code comparing against stored ramp strings must match the value "BlueScale", not the
    /// identifier text.
    /// </summary>
    public const string BlackBlue = "BlueScale";
    public const string BlackGreen = "GreenScale";
    public const string BlackRed = "RedScale";
    /// <summary>
    /// Holds "GrayScale"; no constant in this class has the value "BlackWhite".
    /// </summary>
    public const string BlackWhite = "GrayScale";
    public const string Blues = "Blues";
    /// <summary>
    /// Holds "BlueRed", distinct from the BlueGreenRed value below.
    /// </summary>
    public const string BlueWhiteRed = "BlueRed";
    public const string BlueGreenRed = "BlueGreenRed";
    public const string BrBG = "BrBG";
    public const string BuGn = "BuGn";
    public const string BuPu = "BuPu";
    public const string Dark = "Dark";
    public const string GnBu = "GnBu";
    public const string Greens = "Greens";
    public const string Greys = "Greys";
    public const string MultiHue = "MultiHue";
    public const string Oranges = "Oranges";
    public const string OrRd = "OrRd";
    public const string Paired = "Paired";
    public const string Pastel1 = "Pastel1";
    public const string Pastel2 = "Pastel2";
    public const string PiYG = "PiYG";
    public const string PRGn = "PRGn";
    public const string PuBu = "PuBu";
    public const string PuBuGn = "PuBuGn";
    public const string PuOr = "PuOr";
    public const string PuRd = "PuRd";
    public const string Purples = "Purples";
    public const string RdBu = "RdBu";
    public const string RdGy = "RdGy";
    public const string RdPu = "RdPu";
    public const string RdYlBu = "RdYlBu";
    public const string RdYlGn = "RdYlGn";
    public const string Reds = "Reds";
    public const string Set1 = "Set1";
    public const string Set2 = "Set2";
    public const string Set3 = "Set3";
    public const string Spectral = "Spectral";
    public const string YlGn = "YlGn";
    public const string YlGnBu = "YlGnBu";
    public const string YlOrBr = "YlOrBr";
    public const string YlOrRd = "YlOrRd";
  }
}
