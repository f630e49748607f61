namespace Alrinor.Sprout.Utility.Caching
{
    /// <summary>
    /// The user's file-system cache: the folder where cached files are kept, which the program's start sets.
    /// </summary>
    public static class UserFileSystemCache
    {
        public static string DefaultFolder { get; set; }
    }
}
