namespace Alrinor.Sprout.Windows.Components.ContextMenu
{
    /// <summary>
    /// Turns an icon name (see <see cref="Icons"/>) into the image URI and the image key the menu entries take.
    /// </summary>
    internal static class IconNameExtensions
    {
        /// <summary>
        /// The pack URI of the icon's image in this assembly.
        /// </summary>
        public static string ToImageUri(this string iconName)
        {
            return ImageResourceFunctions.PackUriComponents + "/Resources/Images/Icons/" + iconName + ".png";
        }

        /// <summary>
        /// The resource key of the icon's image: the icon name itself.
        /// </summary>
        public static string ToImageKey(this string iconName)
        {
            return iconName;
        }
    }
}
