namespace SelviZa.CycloneModel.Core
{
    public partial class CmCamera
    {
        /// <summary>
        /// The ScalePolicy values by name: the image is fitted by its width, its height, its
        /// smaller or its larger side; the fixed focal diameter is the larger side.
        /// </summary>
        public static class Policy
        {
            public const int ScaleX = SCALE_X;
            public const int ScaleY = SCALE_Y;
            public const int ScaleMin = SCALE_MIN;
            public const int ScaleFixedFocal = SCALE_MAX;
        }
    }
}
