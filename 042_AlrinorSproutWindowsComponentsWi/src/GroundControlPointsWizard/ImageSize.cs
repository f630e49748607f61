/*
 * Pairs a combo image item's tool tip and icon with an integer scale factor that callers can read
 * back.
 */
namespace Alrinor.Sprout.Windows.Components.Wizards.GroundControlPointsWizard
{
    public class ImageSize:ComboImageItem
    {
        private readonly int imageScaleFactor;
        public ImageSize(int imageScaleFactor, string toolTip, string icon):base(toolTip, icon)
        {
            this.imageScaleFactor = imageScaleFactor;
        }

        /// <summary>
        /// Set once in the constructor, so the value stays fixed for the item's lifetime.
        /// </summary>
        public int ImageScaleFactor
        {
            get { return imageScaleFactor; }
        }
    }
}
