namespace Alrinor.Sprout.Dom.Windows.Properties {

    /// <summary>
    ///   The resource keys that the view models read and the generated class above does not list.
    /// </summary>
    internal partial class Resources {

        internal static string ArgumentNull_BoxedObject => ResourceManager.GetString("ArgumentNull_BoxedObject", resourceCulture);
    }
}
