namespace Alrinor.Sprout.Windows.Components.Properties
{
    public partial class Resources
    {
        /// <summary>
        /// Image keys of the context menu icons: each key is the name of its image resource.
        /// </summary>
        public static class Images
        {
            public const string IconSmallHorAlignmentSegmentAddAbove = nameof(IconSmallHorAlignmentSegmentAddAbove);

            public const string IconSmallHorAlignmentSegmentAddBelow = nameof(IconSmallHorAlignmentSegmentAddBelow);

            public static class ContextMenu
            {
                public const string CopyCommand = nameof(CopyCommand);

                public const string CopyAllCommand = nameof(CopyAllCommand);
            }
        }
    }
}
