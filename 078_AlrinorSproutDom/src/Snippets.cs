namespace Alrinor.Sprout.Dom
{
    /// <summary>
    /// Message texts shared by the argument checks of the domain objects.
    /// </summary>
    internal static class Snippets
    {
        internal static string GetMessageMandatory()
        {
            return "The value is mandatory.";
        }

        internal static string GetMessageCannotBeEmpty()
        {
            return "The value cannot be empty.";
        }
    }
}
