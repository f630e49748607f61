namespace Alrinor.Sprout.Data.LandXml.HeXml.V17
{
    /// <summary>
    /// Defaults for the image file references of a HeXML 1.7 file.
    /// </summary>
    internal static class HexagonLandXMLConstants
    {
        /// <summary>File type of an image reference that names none.</summary>
        internal const string HexImagefileExtension = "jpg";

        /// <summary>File name of an image: {0} the image name, {1} the file type.</summary>
        internal const string HexImageFileNameFormat = "{0}.{1}";
    }
}
