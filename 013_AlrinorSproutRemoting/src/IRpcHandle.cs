namespace Alrinor.Sprout.Remoting
{
    /// <summary>
    /// A remote instance that its holder gives back: an argument-less Release call makes the host
    /// drop the instance.
    /// </summary>
    public interface IRpcHandle
    {
        void Release();
    }
}
