/*
 * Typed accessors for string resources, each looking its key up in ResourceManager with
 * resourceCulture on every read, so the text follows whatever culture is set at that moment.
 * Nothing is cached here. A key absent from the resources gives ResourceManager's result for a
 * missing name, which is null, not an exception.
 */
namespace Alrinor.Sprout.Dom.Windows.Properties {

    /// <summary>
    ///   The resource keys that the view models read and the generated class above does not list.
    /// </summary>
    internal partial class Resources {

        internal static string ArgumentNull_BoxedObject => ResourceManager.GetString("ArgumentNull_BoxedObject", resourceCulture);
        internal static string UnknownRadome => ResourceManager.GetString("UnknownRadome", resourceCulture);

        internal static string Exception_Argument_Cannt_Be_Null => ResourceManager.GetString("Exception_Argument_Cannt_Be_Null", resourceCulture);

        internal static string Exception_Cannot_Initialize_Parameter => ResourceManager.GetString("Exception_Cannot_Initialize_Parameter", resourceCulture);

        internal static string Percent => ResourceManager.GetString("Percent", resourceCulture);

        /// <summary>
        /// The separator is read from the resources like any other text, not from the culture's own
        /// list separator.
        /// </summary>
        internal static string List_Separator => ResourceManager.GetString("List_Separator", resourceCulture);




        /// <summary>
        /// BoxedArgumentNullException and ArgumentNull_BoxedObject, like ArgumentNullException and
        /// Exception_Argument_Cannt_Be_Null, are separate keys; each accessor reads only its own,
        /// so their texts may differ.
        /// </summary>
        internal static string BoxedArgumentNullException => ResourceManager.GetString("BoxedArgumentNullException", resourceCulture);

        internal static string NetworkCredentialInfoVM_DBOisNull => ResourceManager.GetString("NetworkCredentialInfoVM_DBOisNull", resourceCulture);

        internal static string PointInfoVM_DBOisNull => ResourceManager.GetString("PointInfoVM_DBOisNull", resourceCulture);

        internal static string DefaultLayerName => ResourceManager.GetString("DefaultLayerName", resourceCulture);

        internal static string ArgumentNullException => ResourceManager.GetString("ArgumentNullException", resourceCulture);

        internal static string St_Error => ResourceManager.GetString("St_Error", resourceCulture);

        internal static string ExceptionProjectionNull => ResourceManager.GetString("ExceptionProjectionNull", resourceCulture);

        internal static string RP_MvsResultChanged => ResourceManager.GetString("RP_MvsResultChanged", resourceCulture);
    }
}
