namespace Alrinor.Sprout.Dom.Imaging
{
    using System.Globalization;

    public partial struct ImageTileId
    {
        /// <summary>
        /// The tile id from its text "level|x|y", the form ToString writes.
        /// </summary>
        public ImageTileId(string text)
            : this(Part(text, 0), Part(text, 1), Part(text, 2))
        {
        }

        private static int Part(string text, int index)
        {
            return int.Parse(text.Split('|')[index], NumberStyles.Integer, CultureInfo.InvariantCulture);
        }
    }
}
