namespace Alrinor.Sprout.Dom.Imaging
{
    /// <summary>
    /// The names of the properties of <see cref="IImageTransformation"/> that the metadata describes.
    /// </summary>
    public sealed partial class ImageTransformation
    {
        internal const string CRSPropertyString = nameof(IImageTransformation.CRS);
        internal const string TransformationParamPropertyString = nameof(IImageTransformation.TransformationParam);
        internal const string CPPPropertyString = nameof(IImageTransformation.ControlPointPairs);
    }
}
