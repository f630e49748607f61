namespace Alrinor.Sprout.Graphics.Xna.Geometry
{
    public partial class XnaGeometrySettings
    {
        /// <summary>
        /// Creates the settings; the default instance is made once, by the static constructor.
        /// </summary>
        private XnaGeometrySettings(bool isDefaultInstance)
        {
        }
    }
}
