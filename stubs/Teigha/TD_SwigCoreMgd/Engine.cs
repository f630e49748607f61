// Stand-in for Engine from the ODA (Teigha) CAD engine, which no registry serves: the drawing engine
// is not rebuilt, so this type only lets the callers compile and run up to the engine, which refuses plainly.
namespace Teigha.Core
{
    /// <summary>
    /// The refusal every engine call of this stand-in gives: there is no DWG/DXF/DGN engine here.
    /// </summary>
    public static class Engine
    {
        public static System.NotSupportedException Missing()
        {
            return new System.NotSupportedException("The ODA (Teigha) CAD engine is not available: DWG, DXF and DGN files can't be read or written.");
        }
    }
}
