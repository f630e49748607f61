namespace Alrinor.Sprout.Dom
{
    /// <summary>
    /// The data formats a <see cref="IDataSource.DataFormat"/> names.
    /// </summary>
    public static class DataFormats
    {
        public const string DorJobRaveXml = "DorJobRaveXml";
        public const string JPEG = "JPEG";
        public const string MeasureJCam = "MeasureJCam";
        public const string RaveRinex = "RaveRinex";
        public const string RaveStaticLdmData = "RaveStaticLdmData";
        public const string TIFF = "TIFF";
        // DataSource.UserEntered carries the empty GUID as its format.
        public const string LandXml = "LandXml";
        public const string UserEntered = "00000000-0000-0000-0000-000000000000";
    }
}
