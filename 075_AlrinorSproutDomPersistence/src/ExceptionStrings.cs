namespace Alrinor.Sprout.Dom.Persistence
{
    /// <summary>
    /// Messages of the field file readers.
    /// </summary>
    internal static class ExceptionStrings
    {
        internal const string ArgumentFilepath = "filePath";
    }
}
