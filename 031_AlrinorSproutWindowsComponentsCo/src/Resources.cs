namespace Alrinor.Sprout.Windows.Components.Contracts
{
    /// <summary>
    /// The texts the command parameters name in their argument errors.
    /// </summary>
    internal static class Resources
    {
        public static string CopyToLibraryParameters_InvalidParameter
        {
            get { return "Invalid parameter."; }
        }

        public static class StringTable
        {
            public static string ArgumentIsNull
            {
                get { return "The argument is null."; }
            }
        }
    }
}
