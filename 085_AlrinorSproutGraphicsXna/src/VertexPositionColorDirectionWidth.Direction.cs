using SharpDX;

namespace Alrinor.Sprout.Graphics.Xna {

    public partial struct VertexPositionColorDirectionWidth {

        /// <summary>
        /// Packs the line direction and the signed half width into DirectionWidth.
        /// </summary>
        private VertexPositionColorDirectionWidth( Vector3 position, Color color, Vector3 direction, float width ) {
            Position = position;
            Color = color;
            DirectionWidth = new Vector4( direction, width );
        }

    }

}
