namespace Alrinor.Sprout.Graphics.Xna.Contracts
{
    /// <summary>
    /// Interface determining an ordered drawable.
    /// </summary>
    public interface IXnaOrderedDrawable : IXnaDrawable
    {
        int DrawOrder { get; set; }
    }
}
