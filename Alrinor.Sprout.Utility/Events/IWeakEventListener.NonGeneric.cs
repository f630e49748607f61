namespace Alrinor.Sprout.Utility.Events
{
    /// <summary>
    /// Marks a class that receives weak events; the events it takes are named by the typed
    /// <see cref="IWeakEventListener{T}"/> interfaces it also implements.
    /// </summary>
    public interface IWeakEventListener
    {
    }
}
