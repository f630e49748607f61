namespace Alrinor.Sprout.Interactivity
{
    /// <summary>
    /// Ids of the library converter's commands and its one message.
    /// </summary>
    internal static class StringLibraryInteractivity
    {
        public const string SelectCommands_CopyLink = "CopyFeaturePointsToLibrary";

        public const string SelectCommands_CopyAll = "CopyAllFromLayerToLibrary";

        public const string SelectCommands_CopyAllPoints = "CopyAllPointsFromLayerToLibrary";

        public const string ArgumentException_LineNames = "No feature id can be generated for a {0}.";
    }
}
