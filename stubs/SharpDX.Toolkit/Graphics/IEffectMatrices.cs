// Stands in for SharpDX.Toolkit.Graphics.IEffectMatrices: an effect's world, view and projection matrices.
namespace SharpDX.Toolkit.Graphics
{
    public interface IEffectMatrices
    {
        Matrix Projection { get; set; }

        Matrix View { get; set; }

        Matrix World { get; set; }
    }
}
