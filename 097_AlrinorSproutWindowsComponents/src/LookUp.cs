namespace Alrinor.Sprout.Windows.Components
{
    /// <summary>Image keys of the LookUp kind that this assembly's callers use; each value is its own name.</summary>
    internal static class LookUp
    {
        public const string Group_Small_Image_A = "Group_Small_Image_A";
    }
}
