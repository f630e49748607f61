namespace Alrinor.Sprout.Dom.Persistence
{
    /// <summary>
    /// File names of the CSCS model manager.
    /// </summary>
    internal static class Configuration
    {
        internal const string CscsModelListFile = "CscsModels.xml";
    }
}
