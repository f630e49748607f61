namespace Alrinor.Sprout.Graphics.Xna.Properties {
}
