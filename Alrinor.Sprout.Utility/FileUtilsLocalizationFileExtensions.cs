namespace Alrinor.Sprout.Utility
{
    public static partial class FileUtils
    {
        /// <summary>
        /// The file name patterns of an SBG localization file, the primary one first.
        /// </summary>
        public static readonly string[] LocalizationFileExtensions = { "*.LOK" };
    }
}
