using Alrinor.Sprout.Graphics.Xna.Contracts;

namespace Alrinor.Sprout.Interactivity
{
    public sealed partial class ShapesLoadedEventArgs
    {
        /// <summary>
        /// Shapes were loaded; the bounds are read from the shape manager.
        /// </summary>
        public ShapesLoadedEventArgs(bool resetCamera, XnaDrawTransformation oldDrawTransformation, XnaDrawTransformation newDrawTransformation)
        {
            _resetCamera = resetCamera;
            _oldDrawTransformation = oldDrawTransformation;
            _newDrawTransformation = newDrawTransformation;
        }
    }
}
