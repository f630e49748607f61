namespace Alrinor.Sprout.Graphics.Xna.Contracts
{
    /// <summary>
    /// A buffered drawable collection that is created on first use.
    /// </summary>
    public interface IXnaLazyBufferedDrawables : IXnaLazyDrawables, IXnaBufferedDrawable
    {
    }
}
