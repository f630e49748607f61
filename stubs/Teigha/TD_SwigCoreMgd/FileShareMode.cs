// Stand-in for FileShareMode from the ODA (Teigha) CAD engine, which no registry serves: the drawing engine
// is not rebuilt, so this type only lets the callers compile and run up to the engine, which refuses plainly.
namespace Teigha.Core
{
    public enum FileShareMode
    {
        kShareDenyReadWrite,
        kShareDenyWrite,
        kShareDenyRead,
        kShareDenyNo,
    }
}
