// Stand-in for the native multi-view-stereo engine that 080's C++/CLI half of MvsProcessing
// drives (structure from motion, bundle adjustment, dense reconstruction, dense point cloud
// filtering, orthophoto, control point file and point cloud encoding). There is no engine here:
// every run processes nothing, reports no progress and answers that the engine is not available.
using System;

public static class MvsEngine
{
    /// <summary>
    /// The result code of a run when no engine is present.
    /// </summary>
    public const int EngineNotAvailable = -1;

    /// <summary>
    /// Runs one engine step on the given input/output path; 0 means success.
    /// </summary>
    public static int Run(string step, string path, Action<float> progress)
    {
        return EngineNotAvailable;
    }

    public static string ErrorString(int result)
    {
        return result == EngineNotAvailable ? "The MVS engine is not available" : string.Empty;
    }
}
