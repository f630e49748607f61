namespace Alrinor.Sprout.Utility.Events
{
    /// <summary>
    /// Receives events of type T from a weak event or aggregator without being kept alive by it.
    /// </summary>
    public interface IWeakEventListener<in T>
    {
        void Listen(object sender, T message);
    }
}
