// Stand-in for the licence client's factory states.
namespace Bririvo.Licensing.Clm
{
    public enum ClmFactoryState
    {
        Created,
        Ready,
        Faulted
    }
}
