namespace Alrinor.Sprout.Graphics.Xna.Contracts
{
    /// <summary>
    /// A drawable collection that is created on first use.
    /// </summary>
    public interface IXnaLazyDrawables : IXnaDrawables
    {
    }
}
