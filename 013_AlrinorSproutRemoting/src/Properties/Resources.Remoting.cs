namespace Alrinor.Sprout.Remoting.Properties
{
    public partial class Resources
    {
        /// <summary>
        ///   Looks up a localized string similar to The object is not connected to a remoting client..
        /// </summary>
        public static string REMOTING_INVALID_OBJECT
        {
            get
            {
                return ((string)(Resources.ResourceManager.GetString("REMOTING_INVALID_OBJECT", resourceCulture)));
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to The file system object must not be null..
        /// </summary>
        public static string SYSTEM_FS_OBJECT_MUST_NOT_BE_NULL
        {
            get
            {
                return ((string)(Resources.ResourceManager.GetString("SYSTEM_FS_OBJECT_MUST_NOT_BE_NULL", resourceCulture)));
            }
        }
    }
}
