namespace Alrinor.Sprout.Utility.Properties
{
    /// <summary>
    /// Texts of the errors that the configuration classes report.
    /// </summary>
    public static class Resources
    {
        /// <summary>The message of a path name with invalid characters; {0} is the path name.</summary>
        public static string InvalidPathName => "The path name \"{0}\" is not valid.";
    }
}
