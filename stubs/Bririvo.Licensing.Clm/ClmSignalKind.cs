// Stand-in for the licence client's signal kinds; no signal is ever raised here.
namespace Bririvo.Licensing.Clm
{
    public enum ClmSignalKind
    {
        Lost = 0
    }
}
